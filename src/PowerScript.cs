using UnityEngine;
using UnityEngine.UI;

public class PowerScript : MonoBehaviour {

	public EnmyAI power ;

	private Image img ;


	// Use this for initialization
	void Start () {
		img = transform.GetComponent<Image> ();

	}
	
	// Update is called once per frame
	void Update () {

		// Power is shown directly as the fill amount, so it should stay between 0 and 1.
		img.fillAmount = power.Power;
	
	}
}
