/*
 * Drives the object named Player with forces from the keyboard axes and an on-screen joystick,
 * turning input into world-space pushes on the X-Z plane according to the camera's quarter-turn
 * position read from CameraController.campos. Start sets the Player rigidbody's mass and drag
 * once, then Update runs every frame, looking up Player and the four arrow objects by name and
 * adding forces. An arrow's renderer is switched on when the stick pushes toward its world
 * direction: Xp and Xn for plus and minus X, Yp and Yn for plus and minus Z. Releasing the left
 * mouse button over the jReset GUI texture sets GamePause.GamePaused.
 */
using UnityEngine;
 
public class PlayerController : MonoBehaviour {
	
	public Joystick TP;
	/// <summary>
	/// Keyboard force per physics step at full axis deflection; unlike the joystick it has no dead
	/// zone.
	/// </summary>
	private int accelerationKeyboard=45;
	private int acceleration=60;
	/// <summary>
	/// Dead zone for each joystick axis: a stick value must exceed it in magnitude to add force or
	/// light an arrow, so exactly 0.5 does neither.
	/// </summary>
	private float minShift=0.5f;
	public static Vector3 direction;
	
	void Start () {
		// These mass and drag values set how fast the forces below accelerate the player and how
		// quickly it slows once input stops.
		GameObject.Find("Player").rigidbody.mass=4;
        GameObject.Find("Player").rigidbody.drag=1.1f;
        GameObject.Find("Player").rigidbody.angularDrag=0.38f;
	}
	
	void Awake () {
		
	}
	
	void Update () {
		GameObject playerEngine = GameObject.Find("Player");
		// A force added here acts at the next physics step, so each is scaled by this frame's share
		// of a step; the push per second is then the same at any frame rate.
		float stepShare=Time.deltaTime/Time.fixedDeltaTime;
		// The Horizontal and Vertical axes run from -1 to 1 and map to X and Z; y stays 0, so no
		// vertical force is ever added.
		Vector3 keysDirection=new Vector3(Input.GetAxis ("Horizontal"),0,Input.GetAxis ("Vertical"))*stepShare;
		// With the stick inside the dead zone on both axes, all arrows are hidden; this also runs
		// when campos matches none of the branches below.
		if (Mathf.Abs(TP.position.y)<minShift & Mathf.Abs(TP.position.x)<minShift)
		{
			GameObject.Find("arrowXn").renderer.enabled=false;
			GameObject.Find("arrowXp").renderer.enabled=false;
			GameObject.Find("arrowYn").renderer.enabled=false;
			GameObject.Find("arrowYp").renderer.enabled=false;
		}
		// Camera position 0 uses input unrotated: stick x pushes along world X and stick y along
		// world Z.
		if(CameraController.campos==0)
		{
			playerEngine.rigidbody.AddForce(keysDirection.x*accelerationKeyboard,0,keysDirection.z*accelerationKeyboard);
			// Joystick force applies only past minShift, so at TP.position.x of 0.8 the push is
			// 0.8*60=48 per physics step and at 0.4 it is zero.
			if(Mathf.Abs(TP.position.x)>minShift)
			{
				playerEngine.rigidbody.AddForce(TP.position.x*acceleration*stepShare,0,0);
			}
		    if(Mathf.Abs(TP.position.y)>minShift)
			{
				playerEngine.rigidbody.AddForce(0,0,TP.position.y*acceleration*stepShare);
			}
			if(TP.position.x<-minShift)
			{
				GameObject.Find("arrowXn").renderer.enabled=true;
			}
			else GameObject.Find("arrowXn").renderer.enabled=false;
			if(TP.position.x>minShift)
			{
				GameObject.Find("arrowXp").renderer.enabled=true;
			}
			else GameObject.Find("arrowXp").renderer.enabled=false;
			if(TP.position.y>minShift)
			{
				GameObject.Find("arrowYp").renderer.enabled=true;
			}
			else GameObject.Find("arrowYp").renderer.enabled=false;
			if(TP.position.y<-minShift)
			{
				GameObject.Find("arrowYn").renderer.enabled=true;
			}
			else GameObject.Find("arrowYn").renderer.enabled=false;
		}
		
		// Position 1 turns input a quarter turn: stick y pushes along +X and stick x along -Z, so
		// at x=0.8 the push is 48 per physics step toward -Z and arrowYn lights.
		if(CameraController.campos==1)
		{
			playerEngine.rigidbody.AddForce(keysDirection.z*accelerationKeyboard,0,-keysDirection.x*accelerationKeyboard);
			
			if(Mathf.Abs(TP.position.x)>minShift)
			{
				playerEngine.rigidbody.AddForce(0,0,-TP.position.x*acceleration*stepShare);
			}
		    if(Mathf.Abs(TP.position.y)>minShift)
			{
				playerEngine.rigidbody.AddForce(TP.position.y*acceleration*stepShare,0,0);
			}
			// Arrows follow the rotated world direction, so stick left here lights arrowYp, the +Z
			// arrow.
			if(TP.position.x<-minShift)
			{
				GameObject.Find("arrowYp").renderer.enabled=true;
			}
			else GameObject.Find("arrowYp").renderer.enabled=false;
			if(TP.position.x>minShift)
			{
				GameObject.Find("arrowYn").renderer.enabled=true;
			}
			else GameObject.Find("arrowYn").renderer.enabled=false;
			if(TP.position.y>minShift)
			{
				GameObject.Find("arrowXp").renderer.enabled=true;
			}
			else GameObject.Find("arrowXp").renderer.enabled=false;
			if(TP.position.y<-minShift)
			{
				GameObject.Find("arrowXn").renderer.enabled=true;
			}
			else GameObject.Find("arrowXn").renderer.enabled=false;
		}
		
		// Position 2 is a half turn: keys and stick both push opposite to position 0.
		if(CameraController.campos==2)
		{
			playerEngine.rigidbody.AddForce(-keysDirection.x*accelerationKeyboard,0,-keysDirection.z*accelerationKeyboard);
			if(Mathf.Abs(TP.position.x)>minShift)
			{
				playerEngine.rigidbody.AddForce(-TP.position.x*acceleration*stepShare,0,0);
			}
		    if(Mathf.Abs(TP.position.y)>minShift)
			{
				playerEngine.rigidbody.AddForce(0,0,-TP.position.y*acceleration*stepShare);
			}
			if(TP.position.x<-minShift)
			{
				GameObject.Find("arrowXp").renderer.enabled=true;
			}
			else GameObject.Find("arrowXp").renderer.enabled=false;
			if(TP.position.x>minShift)
			{
				GameObject.Find("arrowXn").renderer.enabled=true;
			}
			else GameObject.Find("arrowXn").renderer.enabled=false;
			if(TP.position.y>minShift)
			{
				GameObject.Find("arrowYn").renderer.enabled=true;
			}
			else GameObject.Find("arrowYn").renderer.enabled=false;
			if(TP.position.y<-minShift)
			{
				GameObject.Find("arrowYp").renderer.enabled=true;
			}
			else GameObject.Find("arrowYp").renderer.enabled=false;
		}
		
		// Position 3 is the other quarter turn: stick x pushes along +Z and stick y along -X.
		if(CameraController.campos==3)
		{
			playerEngine.rigidbody.AddForce(-keysDirection.z*accelerationKeyboard,0,keysDirection.x*accelerationKeyboard);
			if(Mathf.Abs(TP.position.x)>minShift)
			{
				playerEngine.rigidbody.AddForce(0,0,TP.position.x*acceleration*stepShare);
			}
		    if(Mathf.Abs(TP.position.y)>minShift)
			{
				playerEngine.rigidbody.AddForce(-TP.position.y*acceleration*stepShare,0,0);
			}
			if(TP.position.x<-minShift)
			{
				GameObject.Find("arrowYn").renderer.enabled=true;
			}
			else GameObject.Find("arrowYn").renderer.enabled=false;
			if(TP.position.x>minShift)
			{
				GameObject.Find("arrowYp").renderer.enabled=true;
			}
			else GameObject.Find("arrowYp").renderer.enabled=false;
			if(TP.position.y>minShift)
			{
				GameObject.Find("arrowXn").renderer.enabled=true;
			}
			else GameObject.Find("arrowXn").renderer.enabled=false;
			if(TP.position.y<-minShift)
			{
				GameObject.Find("arrowXp").renderer.enabled=true;
			}
			else GameObject.Find("arrowXp").renderer.enabled=false;
		}
		
		// The pause flag is set only on the frame the left button is released over the jReset
		// texture, not while the button is held.
		GameObject jReset = GameObject.Find("jReset");
		if (Input.GetMouseButtonUp(0) && jReset.guiTexture.HitTest (Input.mousePosition))
        {
            GamePause.GamePaused=true;
        }
	}
}
