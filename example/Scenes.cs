/*
 * Builds the objects of one scene from its build index; Engine.Load calls it after clearing the
 * previous scene. Every scene gets a canvas holding a CanvasManagment set to that scene and a
 * playing AudioSource. The remaining objects depend on the index, from the main menu at 0 to the
 * second loading screen at 6. Child puts new objects under the canvas unless told otherwise, so
 * the canvas is made first.
 */
using UnityEngine;
using UnityEngine.UI;

// Lays out each scene by build index as the editor saved it: the objects, their components and
// the values set in the inspector.
public static class Scenes {
	/// <summary>
	/// The current scene's canvas, used by Child as the default parent.
	/// </summary>
	static GameObject canvas;

	public static void Layout (int index) {
		canvas = new GameObject ("Canvas");
		var cm = canvas.AddComponent<CanvasManagment> ();
		// The build index is cast straight to MyScene, so each index must equal the enum value of
		// its scene.
		cm.CurrentScene = (CanvasManagment.MyScene)index;
		canvas.AddComponent<AudioSource> ().Play ();
		if (index == 0) {
			cm.MainMenu.ExitDialog = Child ("ExitDialog", false);
		} else if (index == 1) {
			// All three locks start active; with no prefs the menu hides Lock0, and once
			// LockedLevel is 1 it hides Lock1 as well.
			cm.LevelSelecion.Locks = new [] { Child ("Lock0"), Child ("Lock1"), Child ("Lock2") };
		} else if (index == 2) {
			var ps = cm.PlayerSelection;
			ps.CoomingSoonBanner = Child ("CoomingSoonBanner", false);
			ps.PurchaseBanner = Child ("PurchaseBanner", false);
			ps.SelectButton = Child ("SelectButton");
			ps.SelectButton.AddComponent<Button> ();
			ps.PurchaseButton = Child ("PurchaseButton", false);
			ps.PurchaseButton.AddComponent<Button> ();
			// Price lives under PurchaseButton, so it is hidden whenever that button is.
			Child ("Price", true, ps.PurchaseButton).AddComponent<Text> ();
			ps.Purchase_VideoWindow = Child ("Purchase_VideoWindow", false);
			ps.CongratsOnCoinWindow = Child ("CongratsOnCoinWindow", false);
			ps.UnlockedPlayerWindow = Child ("UnlockedPlayerWindow", false);
			ps.InputButtons = Child ("InputButtons");
			ps.videonotavailable = Child ("videonotavailable", false);
			ps.RewardAmount = 500;
			// Player roots sit outside the canvas and start inactive: Player0 is free, Player1 is
			// locked at a price of 1000, and Player2 is only announced as coming soon.
			ps.Players = new [] {
				new CanvasManagment.PlayerMenu { Player = Root ("Player0", false) },
				new CanvasManagment.PlayerMenu { Player = Root ("Player1", false), Locked = true, Price = 1000 },
				new CanvasManagment.PlayerMenu { Player = Root ("Player2", false), CoomingSoon = true } };
		} else if (index == 3) {
			cm.Loading.FillerImage = Bar ("FillerImage").gameObject;
		} else if (index == 4) {
			var gp = cm.GamePlay;
			gp.Objective = Child ("Objective");
			gp.YouWin = Child ("YouWin", false);
			gp.YouLoss = Child ("YouLoss", false);
			gp.YouDrown = Child ("YouDrown", false);
			gp.GameOver = Child ("GameOver", false);
			gp.Busted = Child ("Busted", false);
			gp.WatchVideo = Child ("WatchVideo", false);
			gp.PauseWindow = Child ("PauseWindow", false);
			gp.SettingWindow = Child ("SettingWindow", false);
			gp.InputFolder = Child ("InputFolder");
			gp.SteeringOr3d = Child ("SteeringOr3d");
			gp.ButtonsOr2d = Child ("ButtonsOr2d", false);
			var bar = Child ("StatusBar").AddComponent<StatusBar> ();
			bar.Life = Child ("Life", true, bar.gameObject).AddComponent<Image> ();
			bar.Stamina = Child ("Stamina", true, bar.gameObject).AddComponent<Image> ();
			var power = Bar ("EnemyPower").gameObject.AddComponent<PowerScript> ();
			Child ("TouchPad").AddComponent<TouchInput> ();
			var lm = Root ("LevelManager", true).AddComponent<LevelManager> ();
			lm.Levels = new GameObject[3];
			// Level0 holds two enemies, Enemy0 and Enemy1; Level1 and Level2 hold one Enemy0 each.
			// Every level starts inactive.
			for (int i = 0; i < 3; i++) {
				lm.Levels[i] = Root ("Level" + i, false);
				for (int j = 0; j < (i == 0 ? 2 : 1); j++)
					Child ("Enemy" + j, true, lm.Levels[i]).AddComponent<EnmyAI> ();
			}
			// The EnemyPower bar is linked to Level0's first enemy, Enemy0, once the levels exist.
			power.power = lm.Levels[0].transform.GetChild (0).GetComponent<EnmyAI> ();
			lm.Follow = new GameObject[3];
			for (int i = 0; i < 3; i++) {
				// Gameplay players are new roots that reuse the names Player0 to Player2. Each
				// carries four behaviours and starts inactive, so none of them wakes until it is
				// activated.
				lm.Follow[i] = Root ("Player" + i, false);
				lm.Follow[i].AddComponent<PlayerController> ();
				lm.Follow[i].AddComponent<Animator> ();
				lm.Follow[i].AddComponent<AnimatorReseter> ();
				lm.Follow[i].AddComponent<MyPlayerController> ();
			}
			// GamePlay.Player starts on Player0.
			gp.Player = lm.Follow[0];
			lm.PA = Root ("Attacker", true).AddComponent<PlayerAttacker> ();
			lm.TB = Root ("Camera", true).AddComponent<ThirdPersonOrbitCamBasic> ();
			// The camera starts at (0, 2, -5); ThirdPersonOrbitCamBasic keeps that offset from
			// whichever player it is handed.
			lm.TB.transform.position = new Vector3 (0, 2, -5);
		} else if (index == 5) {
			var cc = cm.ChrachterCustomize;
			cc.Halmets = Items ("Helmet");
			cc.Weapons = Items ("Weapon");
			cc.Shields = Items ("Shield");
			var character = Root ("Character", true);
			// The orbit camera circles the Character root at the origin, starting 3 units behind
			// it and 1 above.
			var orbit = Root ("OrbitCamera", true).AddComponent<Orbit> ();
			orbit.player = character.transform;
			orbit.transform.position = new Vector3 (0, 1, -3);
			orbit.turnSpeed = 20;
		} else if (index == 6) {
			// Scene 6 holds only a LoadingBarHandler on the canvas, with an empty FillBar.
			canvas.AddComponent<LoadingBarHandler> ().fillBar = Bar ("FillBar").gameObject;
		}
	}

	/// <summary>
	/// SetActive wakes the behaviours of an active object. Components added afterwards are woken by
	/// AddComponent itself.
	/// </summary>
	static GameObject Root (string name, bool active) {
		var o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// The object is activated before it is parented and is only then moved under parent or the
	/// canvas. With active set to true under an inactive parent, its behaviours wait for the parent
	/// to wake.
	/// </summary>
	static GameObject Child (string name, bool active = true, GameObject parent = null) {
		var o = Root (name, active);
		o.transform.SetParent ((parent ?? canvas).transform);
		return o;
	}

	/// <summary>
	/// Images start at a fill of 1, so each bar is emptied here.
	/// </summary>
	static Image Bar (string name) {
		var img = Child (name).AddComponent<Image> ();
		img.fillAmount = 0;
		return img;
	}

	/// <summary>
	/// Each category gets two inactive canvas children, such as Helmet0 and Helmet1, each held as
	/// the entry's Player object.
	/// </summary>
	static CanvasManagment.PlayerMenu[] Items (string name) {
		return new [] {
			new CanvasManagment.PlayerMenu { Player = Child (name + "0", false) },
			new CanvasManagment.PlayerMenu { Player = Child (name + "1", false) } };
	}
}
