/*
 * Starts loading build index 4 with activation held back. Each frame adds 0.008 to the bar's fill,
 * and activation is allowed once the fill reaches 1.
 */
using UnityEngine;

public class LoadingBarHandler : MonoBehaviour {
	public GameObject fillBar;

	AsyncOperation async;
	bool once;

	// Use this for initialization
	void Start () {
			async =UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (4);
			async.allowSceneActivation = false;
	}
	
	// Update is called once per frame
	void Update () {
		fillBar.GetComponent<UnityEngine.UI.Image> ().fillAmount += 0.008f;
		if (fillBar.GetComponent<UnityEngine.UI.Image> ().fillAmount == 1) {
				
				async.allowSceneActivation = true;
				
		} 

	}

	
}
