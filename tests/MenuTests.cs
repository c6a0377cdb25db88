/*
 * Checks the menu scene: its buttons, the levels they load, clearing the saved scores and leaving
 * the program.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void MenuShowsItsButtonsAndLoadsThePickedLevel() {
		string menu = Run("show");
		foreach (string button in new[] { "1", "2", "3", "4", "5", "6", "7", "New Game", "Reset Score", "Exit" })
			Assert.Contains("button " + button + "\n", menu);
		Assert.StartsWith("level 4 4_level\n", Type("click 4", "frames 1", "show"));
	}

	[Fact]
	public void NewGameLoadsLevelOneAndAnUnknownButtonIsNamed() {
		// A button that isn't drawn gives "no 9" and runs no frame.
		Assert.Equal("no 9\n", Run("click 9"));
		Assert.StartsWith("level 1 1_level\n", Type("click New Game", "frames 1", "show"));
	}

	[Fact]
	public void ResetScoreEmptiesTheSavedScores() {
		PlayerPrefs.SetInt("1_level", 500);
		Run("click Reset Score");
		Assert.Equal("", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Equal(0, PlayerPrefs.GetInt("1_level"));
	}

	[Fact]
	public void ExitEndsTheProgram() {
		var output = new StringWriter();
		Console.SetIn(new StringReader("click Exit\nshow\n"));
		Console.SetOut(output);
		// Exit sets Engine.quit, so Main never reads the "show" line and prints only "quit".
		Program.Main();
		Assert.Equal("quit\n", output.ToString());
	}
}
