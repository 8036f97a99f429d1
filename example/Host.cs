using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part: builds the scene the scripts expect, attaches a script to the root "Cube",
/// fills its public fields, and runs frames (Update, then OnGUI) with input set for one frame.
/// </summary>
public class Host {
	/// <summary>Outer face colours by direction: +y, -y, -z, +z, -x, +x.</summary>
	static readonly string[] colours = { "Red", "Orange", "White", "Yellow", "Blue", "Green" };
	static readonly Vector3[] normals = { Vector3.up, Vector3.down, Vector3.back, Vector3.forward, Vector3.left, Vector3.right };
	/// <summary>
	/// The faces of the net, Up, Left, Front, Right, Back, Down: outward normal, then the
	/// directions of a column and of a row as seen from outside.
	/// </summary>
	static readonly Vector3[,] faces = {
		{ Vector3.up, Vector3.right, Vector3.forward },
		{ Vector3.left, Vector3.back, Vector3.up },
		{ Vector3.back, Vector3.right, Vector3.up },
		{ Vector3.right, Vector3.forward, Vector3.up },
		{ Vector3.forward, Vector3.left, Vector3.up },
		{ Vector3.down, Vector3.right, Vector3.back },
	};
	const int stickerLayer = 8;

	readonly List<Transform> pieces = new List<Transform>();
	readonly TextWriter output;
	readonly Action update;
	readonly Action onGUI;
	string lastText;
	public bool quit;

	Host(Type scriptType, TextWriter output) {
		this.output = output;
		GameObject.DestroyAll();
		GameObject root = new GameObject("Cube");
		Component script = root.AddComponent(scriptType);
		Dictionary<string, GameObject> byField = new Dictionary<string, GameObject>();
		for(int slot = 0; slot < 27; slot++) {
			GameObject piece = MakePiece(slot);
			piece.transform.SetParent(root.transform);
			pieces.Add(piece.transform);
			byField["cube" + (slot / 9 + 1) + (slot % 9 + 1)] = piece;
		}
		foreach(FieldInfo field in scriptType.GetFields()) {
			if(field.Name.StartsWith("SP")) byField[field.Name] = MakeProbe(field.Name);
			field.SetValue(script, byField[field.Name]);
		}
		MakeBox("Plane", new Vector3(0, 0, 5), new Vector3(40, 40, 0.1f), 0);
		MakeBox("ShuffleCube", new Vector3(-3.5f, -3.5f, 0), new Vector3(1, 1, 1), 0);
		MakeBox("SolveCube", new Vector3(3.5f, -3.5f, 0), new Vector3(1, 1, 1), 0);
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		Camera.main = camera.AddComponent<Camera>();

		Debug.logged += line => output.WriteLine(line);
		GUI.drawn += Show;
		Application.quitting += () => quit = true;
		update = Method(script, "Update");
		onGUI = Method(script, "OnGUI");
		Method(script, "Start")();
	}

	/// <summary>Loads the scene with the script of that name attached; null if there is none.</summary>
	public static Host Load(string scriptName, TextWriter output) {
		Type type = typeof(rubics_Script).Assembly.GetType(scriptName);
		return type == null ? null : new Host(type, output);
	}

	static Action Method(Component script, string name) {
		MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return method == null ? null : (Action)method.CreateDelegate(typeof(Action), script);
	}

	/// <summary>Slot NN: layer L = 1 + slot / 9 and place p = 1 + slot % 9.</summary>
	static GameObject MakePiece(int slot) {
		int place = slot % 9;
		Vector3 centre = new Vector3(place % 3 - 1, 1 - slot / 9, 1 - place / 3);
		List<string> initials = new List<string>();
		List<int> outer = new List<int>();
		for(int i = 0; i < 6; i++) {
			Vector3 n = normals[i];
			if(n.x * centre.x + n.y * centre.y + n.z * centre.z > 0) {
				outer.Add(i);
				initials.Add(colours[i].Substring(0, 1));
			}
		}
		initials.Sort(StringComparer.Ordinal);
		GameObject piece = MakeBox(initials.Count == 0 ? "Core" : string.Concat(initials), centre, new Vector3(1, 1, 1), 0);
		foreach(int i in outer) {
			Vector3 n = normals[i];
			Vector3 size = new Vector3(n.x != 0 ? 0.02f : 0.9f, n.y != 0 ? 0.02f : 0.9f, n.z != 0 ? 0.02f : 0.9f);
			GameObject sticker = MakeBox(colours[i], centre + n * 0.51f, size, stickerLayer);
			sticker.AddComponent<Renderer>();
			sticker.transform.SetParent(piece.transform);
		}
		return piece;
	}

	/// <summary>SPnnU sits above slot nn, SPnnL left of it, SPnnR right of it, SPnnB behind it.</summary>
	static GameObject MakeProbe(string name) {
		int place = name[3] - '1';
		Vector3 at = new Vector3(place % 3 - 1, 2 - (name[2] - '0'), 1 - place / 3);
		switch(name[4]) {
		case 'U': at.y = 2; break;
		case 'L': at.x = -2; break;
		case 'R': at.x = 2; break;
		default: at.z = 2; break;
		}
		GameObject probe = new GameObject(name);
		probe.transform.position = at;
		return probe;
	}

	static GameObject MakeBox(string name, Vector3 position, Vector3 size, int layer) {
		GameObject box = new GameObject(name);
		box.layer = layer;
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	void Show(string text) {
		if(text != lastText) output.WriteLine(text);
		lastText = text;
	}

	/// <summary>One frame: Update, then OnGUI. As in the engine, an exception ends only that frame.</summary>
	public void Frame() {
		try {
			update();
			onGUI?.Invoke();
		} catch(Exception e) {
			output.WriteLine(e.GetType().Name + ": " + e.Message);
		}
		Input.EndFrame();
	}

	/// <summary>Runs frames until no piece has moved or turned for 30 frames in a row.</summary>
	public void Settle() {
		string before = Pose();
		for(int frame = 0, still = 0; frame < 200000 && still < 30; frame++) {
			Frame();
			string now = Pose();
			still = now == before ? still + 1 : 0;
			before = now;
		}
	}

	string Pose() {
		System.Text.StringBuilder pose = new System.Text.StringBuilder();
		foreach(Transform piece in pieces) {
			Vector3 p = piece.position;
			Quaternion q = piece.rotation;
			pose.Append(p.x).Append(' ').Append(p.y).Append(' ').Append(p.z).Append(' ')
				.Append(q.x).Append(' ').Append(q.y).Append(' ').Append(q.z).Append(' ').Append(q.w).Append(';');
		}
		return pose.ToString();
	}

	public void Press(float x, float y) {
		Input.PressMouse(new Vector3(x, y, 0));
		Frame();
	}

	public void Release(float x, float y) {
		Input.ReleaseMouse(new Vector3(x, y, 0));
		Frame();
	}

	/// <summary>
	/// Runs one command (click, drag, swipe, key, solve) and then frames until the cube is still.
	/// False when the command is not understood.
	/// </summary>
	public bool Run(string command) {
		string[] words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[words.Length];
		for(int i = 1; i < words.Length; i++) {
			if(words[0] != "key" && !float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i])) return false;
		}
		string shape = words.Length == 0 ? "" : words[0] + " " + (words.Length - 1);
		KeyCode key = KeyCode.Escape;
		switch(shape) {
		case "click 2":
			Press(n[1], n[2]);
			Release(n[1], n[2]);
			break;
		case "drag 4":
			Press(n[1], n[2]);
			Release(n[3], n[4]);
			break;
		case "swipe 4":
			Touch began = new Touch { phase = TouchPhase.Began, position = new Vector2(n[1], n[2]) };
			Input.touches = new Touch[] { began, began };
			Frame();
			Touch ended = new Touch { phase = TouchPhase.Ended, position = new Vector2(n[3], n[4]) };
			Input.touches = new Touch[] { ended, ended };
			Frame();
			break;
		case "key 1":
			if(!Enum.TryParse(words[1], out key)) return false;
			Input.PressKey(key);
			Frame();
			break;
		case "solve 0":
			SolveCube_Script.setSolve(true);
			break;
		default:
			return false;
		}
		if(!quit) Settle();
		return true;
	}

	/// <summary>
	/// The initials of the nine stickers of each face, Up, Left, Front, Right, Back, Down, row by
	/// row as seen from outside; '?' where no sticker faces out.
	/// </summary>
	public string[] Faces() {
		string[] result = new string[6];
		for(int f = 0; f < 6; f++) {
			for(int row = 0; row < 3; row++) {
				for(int column = 0; column < 3; column++) {
					Vector3 cell = faces[f, 0] * 3 + faces[f, 1] * (column - 1) + faces[f, 2] * (1 - row);
					RaycastHit hit;
					bool found = Physics.Raycast(cell, faces[f, 0] * -1, out hit, 2, 1 << stickerLayer);
					result[f] += found ? hit.transform.name.Substring(0, 1) : "?";
				}
			}
		}
		return result;
	}

	/// <summary>The faces as an unfolded net: Up above Front; Left, Front, Right, Back; Down.</summary>
	public string Net() {
		string[] f = Faces();
		System.Text.StringBuilder net = new System.Text.StringBuilder();
		for(int row = 0; row < 9; row += 3) net.Append("    ").Append(f[0], row, 3).AppendLine();
		for(int row = 0; row < 9; row += 3) {
			net.Append(f[1], row, 3).Append(' ').Append(f[2], row, 3).Append(' ')
				.Append(f[3], row, 3).Append(' ').Append(f[4], row, 3).AppendLine();
		}
		for(int row = 0; row < 9; row += 3) net.Append("    ").Append(f[5], row, 3).AppendLine();
		return net.ToString();
	}
}
