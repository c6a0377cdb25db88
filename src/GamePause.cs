/*
 * Draws a pause menu while the static GamePaused flag is set, freezing game time by setting
 * timeScale to 0 on each GUI pass. Each button clears the flag and restores timeScale to 1.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {

	public static bool GamePaused = false;

	void OnGUI() {
		GUI.skin.button.fontSize = 30;
		GUI.skin.box.fontSize = 30;
		
		if (GamePaused == true) {
			Time.timeScale = 0f;
			GUI.Box (new Rect (Screen.width / 2 - 175, Screen.height / 2 - 300, 350, 500), "Game Paused");

			if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 - 250, 250, 80), "Resume")) {
				GamePaused = false;
				Time.timeScale = 1f;
			}

			if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 - 160, 250, 80), "Main Menu")) {
				Application.LoadLevel(0);
				GamePaused = false;
				Time.timeScale = 1f;
			}

			if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 - 60, 250, 80), "Restart")) {
				// Static fields survive the reload, so the camera view and the end time are reset
				// by hand.
				Application.LoadLevel (Application.loadedLevel);
				GamePaused = false;
				CameraController.campos = 2;
				GameController.endGameTime = 0.0f;
				Time.timeScale = 1f;
			}

			if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 + 40, 250, 80), "Exit")) {
				Application.Quit();
			}
				
		}
		
	}

}
