using System;

// Starts the example: `dotnet run --project example [-- ScriptName]`, then one command a line.
string scriptName = args.Length > 0 ? args[0] : "rubics_Script";
Host host = Host.Load(scriptName, Console.Out);
if(host == null) {
	Console.Error.WriteLine("No script named " + scriptName + "; try rubics_Script or SolveCube_Script.");
	return 1;
}
Console.Write(host.Net());
string line;
while(!host.quit && (line = Console.ReadLine()) != null) {
	if(!host.Run(line)) {
		Console.WriteLine("Commands: click X Y | drag X1 Y1 X2 Y2 | swipe X1 Y1 X2 Y2 | key A|D|W|S|Escape | solve");
	} else if(!host.quit) {
		Console.Write(host.Net());
	}
}
return 0;
