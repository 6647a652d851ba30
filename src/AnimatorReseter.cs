/*
 * Each frame, while layer 0 plays a "BTN"-tagged state, it turns root motion on and clears the
 * fight and fire parameters, then copies layer 0's "Ground" tag into the player's Grounded flag.
 */
using UnityEngine;

public class AnimatorReseter : MonoBehaviour {

	Animator anim;
	PlayerController ap;

	// Use this for initialization
	void Start () {
	
		ap = transform.GetComponent<PlayerController> ();
		anim=transform.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(anim.GetCurrentAnimatorStateInfo(0).IsTag("BTN")){

			anim.applyRootMotion=true;
			anim.SetInteger("FightCode",0);
			anim.SetBool("WC",false);
			anim.SetBool("Fire",false);
		}

		ap.Grounded = anim.GetCurrentAnimatorStateInfo(0).IsTag("Ground");
	}
}
