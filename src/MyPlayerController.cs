using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class MyPlayerController : MonoBehaviour {

	public float speed;

	public float vMove;
	public float hMove;
	// Use this for initialization
	void Start () {
		// Axes come from the on-screen touch joystick, not keyboard or gamepad.
		CrossPlatformInputManager.SwitchActiveInputMethod (CrossPlatformInputManager.ActiveInputMethod.Touch);
	}
	
	// Update is called once per frame
	void Update () {
		vMove = CrossPlatformInputManager.GetAxis ("Vertical");
		hMove = CrossPlatformInputManager.GetAxis ("Horizontal");
	}
}
