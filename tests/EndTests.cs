/*
 * Checks the panels that end or interrupt a level: pausing from the reset pad, finishing at the
 * rocket, the saved score with its time bonus, and game over. Each test enters level 1 through
 * Play.Level. It then reads the printed screen, CameraController.campos, Time.timeScale and
 * PlayerPrefs, all of which Play's constructor resets first.
 */
using UnityEngine;
using Xunit;

public class EndTests : Play {

	[Fact]
	public void PauseResumesAndRestartsTheLevelAfresh() {
		Level("click jReset", "click Resume");
		Assert.Equal(1, Time.timeScale);
		// Space and the pushed ball change the view and the position; after Restart both must be
		// as a fresh load leaves them, with the view at 2.
		string fresh = Type("key space", "axis Vertical 1", "frames 30", "click jReset", "axis Vertical 0", "click Restart", "frames 1", "show", "show Player");
		Assert.StartsWith("level 1 1_level\ntext", fresh);
		Assert.Contains("Player at (0.00, 0.00, 0.00)", fresh);
		Assert.Equal(2, CameraController.campos);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMainMenuLeavesTheNextLevelRunning() {
		Assert.StartsWith("level 0 menu", Level("click jReset", "click Main Menu", "frames 1", "show"));
		Assert.DoesNotContain("Game Paused", Type("click 2", "frames 1", "show"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FinishLaunchesTheRocketAndSavesTheScoreWithItsBonus() {
		// 180 frames of 0.02 s hold the push for 3.6 s of game time.
		string launch = Level("axis Vertical 1", "frames 180", "show", "show Player", "show RocketFire");
		Assert.Equal(4, CameraController.campos);
		Assert.DoesNotContain("Level Complete", launch);
		Assert.Contains("hidden ballDefault", launch);
		Assert.Contains("emitting", launch);
		string done = Type("frames 120", "show", "show Rocket");
		Assert.Contains("box Level Complete\nbutton Next Level\nbutton Restart\nbutton Exit\n", done);
		Assert.Contains("velocity (0.00, 6.00, 0.00)", done);
		Assert.Contains("text TotalScore: 1020", Type("frames 100", "show"));
		Assert.Equal(1020, PlayerPrefs.GetInt("1_level"));
		Assert.StartsWith("level 2 2_level", Type("click Next Level", "frames 1", "show"));
		// Level 2 shares level 1's layout, so the total is expected to reach twice 1020.
		Assert.Contains("text TotalScore: 2040", Type("frames 500", "show"));
	}

	[Fact]
	public void TheTimeBonusIsAddedOnlyWhileOver100() {
		// Waiting 4600 frames, 92 s, before moving leaves only the coin's 80 saved, with no bonus
		// on top.
		Level("frames 4600", "axis Vertical 1", "frames 300");
		Assert.Equal(80, PlayerPrefs.GetInt("1_level"));
	}

	[Fact]
	public void TheRocketIsLaunchedOnceWhenTheBallComesBack() {
		// Space after the finish must not push the rocket again: its velocity stays at 6 upward.
		Assert.Contains("velocity (0.00, 6.00, 0.00)", Level("axis Vertical 1", "frames 300", "key space", "frames 600", "show Rocket"));
	}

	[Fact]
	public void LevelCompleteRestartReplaysTheLevelInTheFrontView() {
		Assert.StartsWith("level 1 1_level\ntext", Level("axis Vertical 1", "frames 300", "axis Vertical 0", "click Restart", "frames 1", "show"));
		Assert.Equal(2, CameraController.campos);
	}

	[Fact]
	public void GameOverRestartsOrGoesToTheMenuWithTimeRunning() {
		Assert.StartsWith("level 1 1_level\ntext", Level("axis Horizontal 1", "frames 100", "axis Horizontal 0", "click Restart", "frames 1", "show"));
		Assert.Equal(1, Time.timeScale);
		Assert.StartsWith("level 0 menu", Type("axis Horizontal 1", "frames 100", "axis Horizontal 0", "click Main Menu", "frames 1", "show"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("click jReset")]
	[InlineData("axis Horizontal 1;frames 100")]
	[InlineData("axis Vertical 1;frames 300")]
	public void EachPanelsExitQuits(string open) {
		// An opening with several commands is written with semicolons, since InlineData takes one
		// string.
		Level(open.Split(';'));
		Type("click Exit");
		Assert.True(Engine.quit);
	}
}
