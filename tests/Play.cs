using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start as typed commands do. Statics outlive a scene as in the engine, so each test
/// first puts back what an earlier one may have left.
/// </summary>
public abstract class Play {

	protected Play() {
		GamePause.GamePaused = EndOfLevel.LevelComplete = EndOfLevel.PlayerDied = false;
		Time.timeScale = 1;
		Time.captureFramerate = 0;
		Engine.quit = false;
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
		Input.Lift();
		Console.SetError(TextWriter.Null);
		PlayerPrefs.DeleteAll();
	}

	/// <summary>Starts the program afresh, then types the commands.</summary>
	protected static string Run(params string[] commands) {
		Program.Start();
		return Type(commands);
	}

	protected static string Type(params string[] commands) => string.Concat(commands.Select(Program.Command));

	protected static string Level(params string[] commands) => Run(new[] { "click 1", "frames 1" }.Concat(commands).ToArray());
}
