using UnityEngine;

public class EnmyAI : MonoBehaviour {

	// Shown as a fill from 0 to 1.
	public float Power = 1;

	// Update is called once per frame
	void Update () {
		// At no power the enemy is one target cleared.
		if (Power <= 0) {
			LevelManager.currentCount++;
			gameObject.SetActive (false);
		}
	}
}
