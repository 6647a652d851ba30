/*
 * A behaviour holding one PlayerController in its field ap.
 */
using UnityEngine;

public class PlayerAttacker : MonoBehaviour {

	public PlayerController ap;
}
