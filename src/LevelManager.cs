using UnityEngine;

public class LevelManager : MonoBehaviour {
	public GameObject[] Levels;
	public int[] EnmyCount;
	public GameObject[] Follow;
	public int num;
	public PlayerAttacker PA;
	public ThirdPersonOrbitCamBasic TB;
	int mycount;
	public static int currentCount;
	public static GameObject Player;
	bool once;

	// Use this for initialization
	void Start () {
		// Each child of the chosen level is one target to clear.
		mycount = 	Levels [CanvasManagment.CurrentLevel].transform.childCount;
		// The player chosen in player selection is the one played.
		num = CanvasManagment.CurrentPlayer;
		Follow [num].SetActive (true);
		Player = Follow [num];
		TB.player = Follow [num].transform;
		PA.ap = Follow[num].GetComponent<PlayerController> ();
		// Static fields outlive the level, so reset the count here.
		currentCount = 0;
		Levels [CanvasManagment.CurrentLevel].SetActive (true);
		}

	// Update is called once per frame
	void Update () {
		// Without once, the win call would repeat every frame.
		if (!once) {
			if (currentCount == mycount) {
				once = true;
				CanvasManagment.MyCanvas.GamePlay_YouWin (0);
				}
			}
		}
	}
