/*
 * Shows the level-select screen, where each button loads a scene by its build index.
 */
using UnityEngine;

/// <summary>
/// Holds a 2D min and max pair, both starting at zero.
/// </summary>
public class Boundary {
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

public class MainMenu : MonoBehaviour {

	void OnGUI() {
		GUI.skin.button.fontSize = 30;
		GUI.skin.box.fontSize = 30;

		GUI.Box (new Rect (10, 10, Screen.width - 20, Screen.height - 20), "You can choice any level for test");
		GUI.Box (new Rect (10, Screen.height - 50 , Screen.width - 20, Screen.height - 20), "Made by Alex Smith aka Coder7");

		// Buttons are 60 px wide and 65 px apart, in rows 350 and 280 px above centre; buttons 1
		// to 7 load build indices 1 to 7.
		if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 - 350, 60, 60), "1")) {
			Application.LoadLevel (1);
		}
		if (GUI.Button (new Rect (Screen.width / 2 - 60, Screen.height / 2 - 350, 60, 60), "2")) {
			Application.LoadLevel (2);
		}
		if (GUI.Button (new Rect (Screen.width / 2 + 5, Screen.height / 2 - 350, 60, 60), "3")) {
			Application.LoadLevel (3);
		}
		if (GUI.Button (new Rect (Screen.width / 2 + 70, Screen.height / 2 - 350, 60, 60), "4")) {
			Application.LoadLevel (4);
		}
		if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 - 280, 60, 60), "5")) {
			Application.LoadLevel (5);
		}
		if (GUI.Button (new Rect (Screen.width / 2 - 60, Screen.height / 2 - 280, 60, 60), "6")) {
			Application.LoadLevel (6);
		}
		if (GUI.Button (new Rect (Screen.width / 2 + 5, Screen.height / 2 - 280, 60, 60), "7")) {
			Application.LoadLevel (7);
		}

		if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 - 160, 250, 80), "New Game")) {
			// Loads the scene after the current one in build order, e.g. index 1 when the menu
			// sits at index 0.
			Application.LoadLevel (Application.loadedLevel + 1);
		}
		if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2, 250, 80), "Reset Score")) {
			// Clears every PlayerPrefs key for this app, not only scores.
			PlayerPrefs.DeleteAll();
		}
		if (GUI.Button (new Rect (Screen.width / 2 - 125, Screen.height / 2 + 160, 250, 80), "Exit")) {
			Application.Quit();
		}


	}
}
