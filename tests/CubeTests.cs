using System.IO;
using System.Linq;
using Xunit;

// The scripts keep their state in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene and drives a script through the host's commands. Faces are
/// read as Up, Left, Front, Right, Back, Down, each row by row as seen from outside.
/// </summary>
public class CubeTests {
	const int Up = 0, Left = 1, Front = 2, Right = 3;
	/// <summary>
	/// xUnit makes a new class instance for each test, so each test gets its own writer. Logged
	/// lines, changed GUI text and frame exceptions all land here.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Host.Load clears the scene first, so each call starts from a solved cube and replaces any
	/// host loaded earlier in the same test.
	/// </summary>
	Host Load(string script = "rubics_Script") {
		return Host.Load(script, output);
	}

	/// <summary>
	/// A face counts as done when all nine initials equal its first one.
	/// </summary>
	static bool Solved(Host host) {
		return host.Faces().All(face => face.All(c => c == face[0]));
	}

	// The jobs, one test each.

	[Fact]
	public void VerticalDragOnAFrontPieceTurnsItsColumn() {
		Host host = Load();
		// Pixel (340, 360) is world (-1, 1), the top-left front sticker; the end point at y 420 is
		// world y 2, so this is an upward drag.
		host.Run("drag 340 360 340 420");
		string[] faces = host.Faces();
		Assert.Equal("WRRWRRWRR", faces[Up]);
		Assert.Equal("OWWOWWOWW", faces[Front]);
	}

	[Fact]
	public void HorizontalDragOnAFrontPieceTurnsItsRow() {
		Host host = Load();
		host.Run("drag 400 240 460 240");
		string[] faces = host.Faces();
		Assert.Equal("WWWWWWBBB", faces[Front]);
		Assert.Equal("BBBBBBYYY", faces[Left]);
	}

	[Fact]
	public void HorizontalDragOnThePlaneTurnsTheFrontFace() {
		Host host = Load();
		// World (-5, 3.3) lies outside the cube's ±1.5 span, so the ray hits the Plane box at z 5.
		host.Run("drag 100 500 200 500");
		string[] faces = host.Faces();
		Assert.Equal("RRRRRRBBB", faces[Up]);
		Assert.Equal("RGGRGGRGG", faces[Right]);
		Assert.Equal("WWWWWWWWW", faces[Front]);
	}

	[Fact]
	public void KeysTurnTheWholeCube() {
		Host host = Load();
		host.Run("key A");
		Assert.Equal("BBBBBBBBB", host.Faces()[Front]);
		host.Run("key D");
		Assert.Equal("WWWWWWWWW", host.Faces()[Front]);
		host.Run("key W");
		Assert.Equal("RRRRRRRRR", host.Faces()[Front]);
		host.Run("key S");
		Assert.Equal("WWWWWWWWW", host.Faces()[Front]);
		Assert.True(Solved(host));
	}

	[Fact]
	public void TwoFingerSwipeTurnsTheWholeCube() {
		Host host = Load();
		host.Run("swipe 300 300 500 300");
		Assert.Equal("BBBBBBBBB", host.Faces()[Front]);
		Assert.True(Solved(host));
	}

	[Fact]
	public void ShuffleButtonScramblesTheCube() {
		// The seed fixes the shuffle so the progress messages and the scrambled result repeat.
		UnityEngine.Random.InitState(1);
		Host host = Load();
		// (190 - 400) / 60 = -3.5 and (90 - 300) / 60 = -3.5, which is the ShuffleCube box.
		host.Run("click 190 90");
		Assert.Contains("Shuffling 0% complete", output.ToString());
		Assert.Contains("Shuffling 97% complete", output.ToString());
		Assert.False(Solved(host));
	}

	[Fact]
	public void SolveButtonSolvesAShuffledCube() {
		UnityEngine.Random.InitState(2);
		Host host = Load();
		host.Run("click 190 90");
		// x = (610 - 400) / 60 = 3.5, which is the SolveCube box.
		host.Run("click 610 90");
		Assert.Contains("Solution 98% complete", output.ToString());
		Assert.True(Solved(host));
	}

	[Fact]
	public void SetSolveSolvesTheCubeInSolveCubeScript() {
		Host host = Load("SolveCube_Script");
		host.Run("drag 340 360 340 420");
		host.Run("drag 400 240 460 240");
		host.Run("drag 100 500 200 500");
		host.Run("key W");
		host.Run("drag 460 300 460 200");
		Assert.False(Solved(host));
		host.Run("solve");
		Assert.True(Solved(host));
	}

	[Fact]
	public void EscapeQuits() {
		Host host = Load();
		host.Run("key Escape");
		Assert.True(host.quit);
	}

	// The rules the jobs rest on.

	[Fact]
	public void DragsThatGrabNothingTurnableLeaveTheCube() {
		Host host = Load();
		// x = 2000 is world 26.7, past the Plane's half-width of 20, so this ray hits nothing.
		host.Run("drag 2000 300 2000 400");
		host.Run("drag 100 500 100 300");
		Assert.True(Solved(host));
		Assert.Equal("WWWWWWWWW", host.Faces()[Front]);
	}

	[Fact]
	public void OppositeDragsCancel() {
		Host host = Load();
		host.Run("drag 340 360 340 420");
		host.Run("drag 340 360 340 300");
		host.Run("drag 400 240 460 240");
		host.Run("drag 400 240 340 240");
		host.Run("drag 100 500 200 500");
		host.Run("drag 200 500 100 500");
		Assert.True(Solved(host));
		Assert.Equal("WWWWWWWWW", host.Faces()[Front]);
	}

	[Fact]
	public void SlotsFollowWholeCubeTurns() {
		Host host = Load();
		host.Run("key A");
		host.Run("drag 340 360 340 420");
		string[] faces = host.Faces();
		Assert.Equal("BRRBRRBRR", faces[Up]);
		Assert.Equal("OBBOBBOBB", faces[Front]);
	}

	[Theory]
	[InlineData("rubics_Script")]
	[InlineData("SolveCube_Script")]
	public void MouseInputDuringATurnTurnsNothing(string script) {
		Host once = Load(script);
		once.Run("drag 100 500 200 500");
		// These faces are read now because the next Load wipes this scene.
		string[] oneTurn = once.Faces();
		Host host = Load(script);
		host.Press(100, 500);
		host.Release(200, 500);
		// A whole drag, then a press, while the front face is still turning.
		host.Press(400, 300);
		host.Release(400, 360);
		host.Press(340, 300);
		// This press comes mid-turn; Settle then waits 30 still frames, so the release lands only
		// after the turn has ended.
		host.Settle();
		host.Release(340, 420);
		host.Settle();
		Assert.Equal(oneTurn, host.Faces());
	}

	[Fact]
	public void SolverLeavesASolvedCubeSolved() {
		Host host = Load();
		host.Run("click 610 90");
		Assert.True(Solved(host));
	}
}
