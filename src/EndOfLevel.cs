using UnityEngine;
using System.Collections;

public class EndOfLevel : MonoBehaviour {

	int launched;
	public static bool LevelComplete = false;
	public static bool PlayerDied;
	int i;
	int totalScore;
	int showScore;


	void Start () {
	}	

	void Update () {
	}

	void OnGUI (){
		GUI.skin.button.fontSize = 30;
		GUI.skin.box.fontSize = 30;
		//Level complete button, etc.
		if (LevelComplete){
			if (GameController.endGameTime != 0){
				// Bonus is 1000 minus ten points per rounded second, e.g. 42.6 s rounds to 43,
				// giving 570; it is only added while above 100, and zeroing endGameTime keeps
				// later frames from adding it again.
				if (1000 - Mathf.RoundToInt(GameController.endGameTime - GameController.startGameTime)*10 > 100){
				GameController.tempScore += 1000 - Mathf.RoundToInt(GameController.endGameTime - GameController.startGameTime)*10;
				GameController.endGameTime = 0;
				}
			}
			Debug.Log("tempscore: "+GameController.tempScore);
			// OnGUI can run several times per frame, so this save repeats every call while the
			// panel is open.
			PlayerPrefs.SetInt(GameController.Levelname, GameController.tempScore);
			PlayerPrefs.Save();
			GameObject.Find("TotalScore").guiText.enabled = GameObject.Find("Total").guiText.enabled = true; 
			// i and totalScore are fields that are never reset, so the sum over the "N_level" keys
			// runs once per instance; later frames skip the loop.
			while(i != Application.levelCount){
				totalScore = totalScore + PlayerPrefs.GetInt(i+"_level");
				i++;
			}
			// Counts the shown total up by 10 per OnGUI call until it reaches the sum, then snaps
			// to the exact value.
			if (showScore < totalScore){	
				showScore += 10;
				GameObject.Find("TotalScore").guiText.text = showScore+"";
			}
			if (showScore >= totalScore){	
				GameObject.Find("TotalScore").guiText.text = totalScore+"";
			}
			GUI.Box (new Rect (Screen.width/2-175,Screen.height/2-200,350,400), "Level Complete");
			if(GUI.Button (new Rect (Screen.width/2-125,Screen.height/2-160,250,80), "Next Level")){
				//Load next level
				Application.LoadLevel(Application.loadedLevel+1);
				LevelComplete = false;
			}
			if(GUI.Button (new Rect (Screen.width/2-125,Screen.height/2-60,250,80), "Restart")){
				//Retry current level
				LevelComplete = false;
				Application.LoadLevel(Application.loadedLevel);
				CameraController.campos = 2;
			}
			if(GUI.Button (new Rect (Screen.width/2-125,Screen.height/2+40,250,80), "Exit")){	
				//Exit the game completely
				Application.Quit();
			}
		}
		//Player dies button, etc.
		if (PlayerDied){
			// Time.timeScale stays 0 until Main Menu or Restart sets it back.
			Time.timeScale = 0;
			GUI.Box (new Rect (Screen.width/2-175,Screen.height/2-200,350,400), "Game Over");	
			if(GUI.Button (new Rect (Screen.width/2-125,Screen.height/2-160,250,80), "Main Menu")){
				//Go back to the main menu
				PlayerDied = false;
				Application.LoadLevel(0);
				Time.timeScale = 1;
			}
			if(GUI.Button (new Rect (Screen.width/2-125,Screen.height/2-60,250,80), "Restart")){
				//Retry current level
				Application.LoadLevel(Application.loadedLevel);
				PlayerDied = false;
				CameraController.campos = 2;
				Time.timeScale = 1;
			}
			if(GUI.Button (new Rect (Screen.width/2-125,Screen.height/2+40,250,80), "Exit")){
				//Exit the game completely
				Application.Quit();
			}
		}
	}

	IEnumerator WaitAndFly(){
		GameObject rocket = GameObject.Find ("Rocket");
		// The rocket lifts off 2.3 s after the player enters; the Level Complete panel appears at
		// the same moment.
		yield return new WaitForSeconds(2.3f);
		rocket.rigidbody.AddForce (0,300,0);
		LevelComplete = true;
	}
	void OnTriggerEnter(Collider other){
		GameObject player = GameObject.Find("Player");
		GameObject rocketfire = GameObject.Find("RocketFire");
		if(other.gameObject.name == player.gameObject.name){
			CameraController.campos = 4;
			player.renderer.enabled = false;
			rocketfire.particleSystem.enableEmission = true;
			if (launched == 0){
				launched = 1;
				StartCoroutine(WaitAndFly());
			}
		}
	}
}
