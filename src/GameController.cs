/*
 * Tracks a level's score and timing and reacts to the ball's trigger contacts. Start records the
 * start time and zeroes the static score. Update keeps endGameTime moving until EndOfLevel reports
 * the level complete, which freezes it. OnTriggerEnter sorts each contact by name or tag into
 * death, pickup, material change or jump pad; the checks are separate ifs, not an else chain.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public AudioClip ScoreClip;
	public AudioClip JumpClip;
	public static int tempScore;
	public static string Levelname;
	public static float startGameTime;
	public static float endGameTime;

	void Start () {
		startGameTime = Time.time;
		Material score_mat = GameObject.Find ("ScoreText").guiText.material;
		Color myColor = Color.yellow;
		GameObject.Find ("TotalScore").guiText.material.color = myColor;
		GameObject.Find ("LevelNumber").guiText.material.color = myColor;
		score_mat.color = myColor;
		tempScore = 0;
		Levelname = Application.loadedLevelName;
	}

	void Update () {
		if (EndOfLevel.LevelComplete == false) {
			// Once LevelComplete turns true this stops updating, so endGameTime minus
			// startGameTime is the level's duration up to completion.
			endGameTime = Time.time;
		}

		Debug.Log ("start game time: " + startGameTime);
		Debug.Log ("end game time: " + endGameTime);

	}

	void OnTriggerEnter(Collider other){
		
		//PLAYER IS DIE
		if (other.gameObject.name == GameObject.Find ("DeathPlane").gameObject.name) {
			EndOfLevel.PlayerDied = true;
		} 

		//item
		if (other.gameObject.tag == "scores") {
			tempScore += 80;
			GameObject.Find ("ScoreText").guiText.text = tempScore.ToString();

			// Hides the pickup and turns off its collider so it cannot score twice; its particle
			// effect is the object whose name has "glow" appended.
			GameObject.Find (other.gameObject.name).collider.enabled = false;
			GameObject.Find (other.gameObject.name).renderer.enabled = false;
			GameObject.Find (other.gameObject.name+"glow").particleSystem.Play();
			audio.PlayOneShot(ScoreClip);
		}

		//PAPER_MATERIAL
		if (other.gameObject.name == GameObject.Find ("Paper_mat").gameObject.name) {
			// Paper makes the ball light, 1.5, with high linear drag, 8, and no angular drag; the
			// default pickup below restores 4.0, 1.1 and 0.38.
			Material ballMaterial = (Material)Resources.Load("ballPaper", typeof(Material));
			GameObject.Find("Player").renderer.material = ballMaterial;
			GameObject.Find("Player").rigidbody.mass = 1.5f;
			GameObject.Find("Player").rigidbody.drag = 8f;
			GameObject.Find("Player").rigidbody.angularDrag = 0f;
			GameObject.Find("glow_paper").particleSystem.Play();
			GameObject.Find (other.gameObject.name).collider.enabled = false;
			GameObject.Find ("Paper_mat").renderer.enabled = false;
		}

		//DEFAULT_MATERIAL
		if (other.gameObject.name == GameObject.Find ("Default_mat").gameObject.name) {
			Material ballMaterial = (Material)Resources.Load("ballDefault", typeof(Material));
			GameObject.Find("Player").renderer.material = ballMaterial;
			GameObject.Find("Player").rigidbody.mass = 4.0f;
			GameObject.Find("Player").rigidbody.drag = 1.1f;
			GameObject.Find("Player").rigidbody.angularDrag = .38f;
			GameObject.Find("glow_default").particleSystem.Play();
			GameObject.Find (other.gameObject.name).collider.enabled = false;
			GameObject.Find ("Default_mat").renderer.enabled = false;
		}

		//JUMP_UP
		if (other.gameObject.name == GameObject.Find ("jmp").gameObject.name) {
			GameObject.Find("Player").rigidbody.AddForce(new Vector3(0f, 1900.0f, 0.0f));
			audio.PlayOneShot(JumpClip);
		}

		//JUMP_ZNEG
		if (other.gameObject.name == GameObject.Find ("jmpZnegative").gameObject.name) {
			GameObject.Find("Player").rigidbody.AddForce(new Vector3(0f, 0f, -18000.0f));
		}

	}
}
