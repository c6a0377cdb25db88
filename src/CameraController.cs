/*
 * Lets the player cycle a following camera between four views around the ball and eases it into
 * place on each physics step. Update reads the on-screen arrow textures, the mouse and the space
 * key, and changes the static campos. FixedUpdate reads campos and moves the camera toward the
 * matching anchor object. Because campos is static it outlives a scene load, so Start and
 * GamePause's restart button set it back to 2.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

	private int cooldown;
	/// <summary>
	/// Selected view: 0 to 3 are the anchors around the player and 4 is the end-of-level view; the
	/// input code here only ever produces 0 to 3.
	/// </summary>
	public static int campos = 2;

	void Start () {
		campos = 2;
	}

	/// <summary>
	/// Holds cooldown at 1 for 0.3 s so one press changes the view only once. Update skips touch and
	/// mouse input until cooldown returns to 0.
	/// </summary>
	IEnumerator WaitAndReset() {
		cooldown = 1;
		yield return new WaitForSeconds(.3f);
		cooldown = 0;
	}

	/// <summary>
	/// jCamLeft steps campos up and jCamRight steps it down, both wrapping: 3 goes to 0 on the left
	/// button, and 0 goes to 3 on the right. Cooldown is checked once per frame before this loop,
	/// so several touches that begin in the same frame each take a step.
	/// </summary>
	void touchCam() {

		GameObject jCamLeft = GameObject.Find("jCamLeft");
		GameObject jCamRight = GameObject.Find("jCamRight");

		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began
					&& jCamLeft.guiTexture.HitTest(touch.position) == true)
			{
				if (campos < 3) {
					campos += 1;
					StartCoroutine(WaitAndReset());
				} else {
					campos = 0;
					StartCoroutine(WaitAndReset());
				}
			}
			if (touch.phase == TouchPhase.Began
					&& jCamRight.guiTexture.HitTest(touch.position) == true)
			{
				if (campos > 0) {
					campos -= 1;
					StartCoroutine(WaitAndReset());
				} else {
					campos = 3;
					StartCoroutine(WaitAndReset());
				}
			}
		}
	}

	/// <summary>
	/// Acts on mouse-button release rather than press, with the same wrapping steps as touchCam.
	/// </summary>
	void mouseCam() {

		GameObject jCamLeft = GameObject.Find("jCamLeft");
		GameObject jCamRight = GameObject.Find("jCamRight");

		if (Input.GetMouseButtonUp(0) &&
		    jCamLeft.guiTexture.HitTest(Input.mousePosition) == true) {
			if (campos < 3) {
				campos += 1;
				StartCoroutine(WaitAndReset());
			} else {
				campos = 0;
				StartCoroutine(WaitAndReset());
			}
		}

		if (Input.GetMouseButtonUp(0) &&
		    jCamRight.guiTexture.HitTest(Input.mousePosition) == true) {
			if (campos > 0) {
				campos -= 1;
				StartCoroutine(WaitAndReset());
			} else {
				campos = 3;
				StartCoroutine(WaitAndReset());
			}
		}
	}

	void Update () {

		if (cooldown == 0) {
			touchCam ();
			mouseCam ();
		}

		// The space key is not held back by cooldown, and it only steps forward.
		if(Input.GetKeyDown("space")) {
			if(campos<3) {
				campos = campos + 1;
			}
			else {
				campos = 0;
			}
		}

	}

	private void FixedUpdate () {
		GameObject playerObj = GameObject.Find("Player");
		GameObject cameraObj = GameObject.Find("Camera");
		GameObject cam0 = GameObject.Find("bottomObj");
		GameObject cam2 = GameObject.Find("frontObj");
		GameObject cam1 = GameObject.Find("leftObj");
		GameObject cam3 = GameObject.Find("rightObj");
		GameObject campEnd = GameObject.Find("EndGameObj");
		Quaternion myrot = Quaternion.Euler(0, 0, 0);
		Vector3 target = cam0.transform.position;
		
		// Keeps this object on the ball every physics step.
		transform.position = playerObj.rigidbody.position;
		

		if (campos == 0) {
			target = cam0.transform.position;
			// Lerp closes a fixed fraction of the remaining gap each step, which gives an
			// ease-out. With a 0.02 s physics step, t is 0.18, so 18% of the distance closes per
			// step.
			cameraObj.transform.position = Vector3.Lerp (cameraObj.transform.position, target, Time.deltaTime * 9f);
			myrot = Quaternion.Euler (35, 0, 0);

			cameraObj.transform.rotation = Quaternion.Lerp (cameraObj.transform.rotation, myrot, Time.deltaTime * 9f);
		} 
		if (campos == 1) {
			target = cam1.transform.position;
			cameraObj.transform.position = Vector3.Lerp (cameraObj.transform.position, target, Time.deltaTime * 9f);
			myrot = Quaternion.Euler (35, 90, 0);

			cameraObj.transform.rotation = Quaternion.Lerp (cameraObj.transform.rotation, myrot, Time.deltaTime * 9f);
		}
		if (campos == 2) {
			target = cam2.transform.position;
			cameraObj.transform.position = Vector3.Lerp (cameraObj.transform.position, target, Time.deltaTime * 9f);
			myrot = Quaternion.Euler (35, 180, 0);

			cameraObj.transform.rotation = Quaternion.Lerp (cameraObj.transform.rotation, myrot, Time.deltaTime * 9f);
		}
		if (campos == 3) {
			target = cam3.transform.position;
			cameraObj.transform.position = Vector3.Lerp (cameraObj.transform.position, target, Time.deltaTime * 9f);
			myrot = Quaternion.Euler (35, 270, 0);

			cameraObj.transform.rotation = Quaternion.Lerp (cameraObj.transform.rotation, myrot, Time.deltaTime * 9f);
		}
		// The end view eases in more slowly, with 5 for position and 8 for rotation.
		if (campos == 4) {
			target = campEnd.transform.position;
			cameraObj.transform.position = Vector3.Lerp (cameraObj.transform.position, target, Time.deltaTime * 5f);
			myrot = Quaternion.Euler (35, 180, 0);
			cameraObj.transform.rotation = Quaternion.Lerp (cameraObj.transform.rotation, myrot, Time.deltaTime * 8f);
		}
	}
}
