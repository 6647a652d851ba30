using UnityEngine;

public class PlayerController : MonoBehaviour {

	public static PlayerController MyPlayer;
	public bool Grounded;
	public bool Laser;
	public bool Flash;

	// The player that LevelManager activates becomes the one StatusBar reads.
	void Awake () {
		MyPlayer = this;
	}
}
