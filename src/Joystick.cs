using UnityEngine;

/// <summary>
/// The on-screen stick that PlayerController reads. position runs on each axis from -1 at the left
/// or bottom edge of this object's guiTexture to 1 at its right or top edge, 0 at its middle, and
/// is zero while no finger is on it.
/// </summary>
public class Joystick : MonoBehaviour {

	public Vector2 position;

	void Update () {
		position = Vector2.zero;
		Rect stick = guiTexture.pixelInset;

		foreach (Touch touch in Input.touches) {
			if (touch.phase != TouchPhase.Ended
					&& guiTexture.HitTest(touch.position) == true)
			{
				position = new Vector2((touch.position.x - stick.center.x) / (stick.width / 2),
					(touch.position.y - stick.center.y) / (stick.height / 2));
			}
		}
	}
}
