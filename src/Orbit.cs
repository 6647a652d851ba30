/*
 * Orbits this object around the player in LateUpdate: holding the left mouse button swings it
 * horizontally by mouse X, and holding the right button tilts it by mouse Y.
 */
using UnityEngine;

public class Orbit : MonoBehaviour {
	public Transform player;
	public float turnSpeed = 4.0f;// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if (Input.GetKey (KeyCode.Mouse0)) {
			this.transform.RotateAround (player.position, Vector3.up,turnSpeed*Time.deltaTime*Input.GetAxis ("Mouse X"));
			}

		if (Input.GetKey (KeyCode.Mouse1)) {
			// Pivots about this object's own right axis, so the tilt follows whatever direction it
			// currently faces.
			this.transform.RotateAround (player.position, this.transform.right,turnSpeed*Time.deltaTime*Input.GetAxis ("Mouse Y"));
			}
		}
}
