using UnityEngine;

public class ThirdPersonOrbitCamBasic : MonoBehaviour {

	public Transform player;
	Transform followed;
	Vector3 offset;

	// Follows the player, keeping the offset the camera had when it got that player.
	void LateUpdate () {
		if (player != followed) {
			followed = player;
			offset = transform.position - player.position;
		}
		transform.position = player.position + offset;
	}
}
