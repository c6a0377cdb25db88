/*
 * Checks play inside level 1: the camera views and their buttons, how the keys and the stick push
 * the ball, pausing, and what the coin and each pad do to the ball. Velocities are read from
 * Describe, rounded to two decimals.
 */
using UnityEngine;
using Xunit;

public class PlayTests : Play {

	[Fact]
	public void SpaceStepsTheViewAndTheCameraEasesTowardItsAnchor() {
		Assert.Contains("Camera at (1.08, 4.00, 4.92)", Level("key space", "frames 1", "show Camera"));
		// Four presses in all bring campos back to 2, the view a fresh level starts in.
		Type("key space", "key space", "key space");
		Assert.Equal(2, CameraController.campos);
	}

	[Fact]
	public void CameraButtonsStepBothWaysWrapAndHoldForPointThreeSeconds() {
		// The second click comes one 0.02 s frame after the first, inside the 0.3 s hold, so the
		// view steps only once, from 2 to 3.
		Level("click jCamLeft", "click jCamLeft");
		Assert.Equal(3, CameraController.campos);
		// After 20 frames, 0.4 s, left wraps 3 to 0 and right wraps 0 back to 3.
		Type("frames 20", "click jCamLeft");
		Assert.Equal(0, CameraController.campos);
		Type("frames 20", "click jCamRight");
		Assert.Equal(3, CameraController.campos);
		Type("frames 20", "touch jCamLeft", "frames 30", "release");
		Assert.Equal(0, CameraController.campos);
	}

	[Fact]
	public void KeysPushTheBallAt45Newtons() {
		Assert.Contains("velocity (0.00, 0.00, -0.22)", Level("axis Vertical 1", "frames 1", "show Player"));
		// Twice the frame rate over the same 0.04 s gives the same push.
		Input.SetAxis("Vertical", 0);
		Time.captureFramerate = 100;
		// At 100 frames a second each frame owes 0.01 s, so a physics step falls on every other
		// frame. Four frames then hold two 0.02 s steps, as two frames do at 50.
		Assert.Contains("velocity (0.00, 0.00, -0.22)", Level("frames 1", "axis Vertical 1", "frames 3", "show Player"));
	}

	[Theory]
	[InlineData(0, "(-0.22, 0.00, 0.00)")]
	[InlineData(1, "(0.00, 0.00, 0.22)")]
	[InlineData(2, "(0.22, 0.00, 0.00)")]
	[InlineData(3, "(0.00, 0.00, -0.22)")]
	public void ThePushTurnsAQuarterTurnAView(int spaces, string velocity) {
		Level();
		for (int i = 0; i < spaces; i++)
			Type("key space");
		Assert.Contains("velocity " + velocity, Type("axis Horizontal 1", "frames 1", "show Player"));
	}

	[Fact]
	public void StickPushesAndLightsItsArrowOnlyPastTheDeadZone() {
		// An offset of 0.4 half-widths makes the stick read 0.4, inside the dead zone, so the ball
		// stays still and no arrow shows.
		string inside = Level("touch TP 0.4 0", "frames 5", "show Player", "show arrowXn", "show arrowXp", "show arrowYn", "show arrowYp");
		Assert.Contains("velocity (0.00, 0.00, 0.00)", inside);
		Assert.DoesNotContain("visible default", inside);
		string past = Type("release", "touch TP 0.8 0", "show arrowXn", "frames 1", "show Player");
		Assert.Contains("visible default", past);
		Assert.Contains("velocity (-0.23, 0.00, 0.00)", past);
	}

	[Fact]
	public void ResetButtonPausesAndStopsTime() {
		// With timeScale 0 each frame adds no game time, so no physics step runs and the held axis
		// has no effect.
		string paused = Level("click jReset", "axis Vertical 1", "frames 10", "show", "show Player");
		Assert.Contains("box Game Paused\nbutton Resume\nbutton Main Menu\nbutton Restart\nbutton Exit\n", paused);
		Assert.Contains("velocity (0.00, 0.00, 0.00)", paused);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CoinScoresAndIsSpent() {
		string after = Level("axis Vertical 1", "frames 50", "show", "show coin1", "show coin1glow", "show Player");
		Assert.Contains("text ScoreText: 80", after);
		// The spent coin's collider is off, and Engine.Physics pairs only enabled colliders, so
		// the coin can't score again.
		Assert.Contains("hidden default\ncollider off", after);
		Assert.Contains("playing", after);
		Assert.Contains("sound ScoreClip", after);
	}

	[Fact]
	public void PaperPadLightensTheBallAndDefaultPadRestoresIt() {
		// 100 frames carry the ball past the coin to the paper pad at z -8.
		string paper = Level("axis Vertical 1", "frames 100", "show Player", "show glow_paper", "show Paper_mat");
		Assert.Contains("visible ballPaper", paper);
		Assert.Contains("mass 1.50 drag 8.00 angularDrag 0.00", paper);
		Assert.Contains("playing", paper);
		Assert.Contains("hidden default\ncollider off", paper);
		// 40 more frames reach the default pad at z -12, which restores the ball's mass and drags.
		string back = Type("frames 40", "show Player", "show glow_default", "show Default_mat");
		Assert.Contains("visible ballDefault", back);
		Assert.Contains("mass 4.00 drag 1.10 angularDrag 0.38", back);
		Assert.Contains("playing", back);
		Assert.Contains("hidden default\ncollider off", back);
	}

	[Fact]
	public void JumpPadLiftsTheBall() {
		string up = Level("axis Horizontal -1", "frames 55", "show Player");
		// The match starts at the comma, so it leaves out the velocity's x and checks its y and z
		// and the mass.
		Assert.Contains(", 9.29, 0.00) mass 4.00", up);
		Assert.Contains("sound JumpClip", up);
	}

	[Fact]
	public void BackwardPadThrowsTheBall() {
		// 161 frames carry the ball to the backward pad at z -16.
		Assert.Contains("velocity (0.00, 0.00, -95.08)", Level("axis Vertical 1", "frames 161", "show Player"));
	}

	[Fact]
	public void DeathPlaneEndsTheGame() {
		// Horizontal 1 steers the ball toward the death plane at x -6.
		Assert.Contains("box Game Over\nbutton Main Menu\nbutton Restart\nbutton Exit\n", Level("axis Horizontal 1", "frames 100", "show"));
		Assert.Equal(0, Time.timeScale);
	}
}
