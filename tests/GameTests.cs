/*
 * xUnit tests that drive the game's scripts through the stub engine. Each test class inherits a
 * constructor that wipes saved prefs, input and the chosen level, opens the main menu and runs one
 * frame. A scene requested with LoadScene only opens on the next Engine.Frame, so Go and Frames
 * advance scenes and time in frame steps. Find, Active and Fill look objects up by name in the
 * loaded scene. Results are read from CanvasManagment statics, PlayerPrefs and object state.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs at the main menu, then opens scenes as the game does.
public abstract class GameTest {
	protected static CanvasManagment Canvas => CanvasManagment.MyCanvas;

	protected GameTest () {
		// This also deletes PlayerPrefs.txt in the working folder, so a test never sees another
		// test's saves.
		PlayerPrefs.DeleteAll ();
		Input.keys.Clear ();
		Input.axes.Clear ();
		Input.touches = new Touch[0];
		CanvasManagment.CurrentLevel = 0;
		Engine.Layout = Scenes.Layout;
		Engine.Load (0);
		// One frame lets the menu's behaviours run Start.
		Engine.Frame ();
	}

	protected static void Go (int scene) {
		// The scene switches at the start of the next frame, which then runs Start and one Update.
		SceneManager.LoadScene (scene);
		Engine.Frame ();
	}

	protected static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// Returns the first match by name. Names reused across scenes do not clash, because Load
	/// clears the object list.
	/// </summary>
	protected static GameObject Find (string name) => Engine.objects.First (o => o.name == name);
	protected static bool Active (string name) => Find (name).activeInHierarchy;
	protected static float Fill (string name) => Find (name).GetComponent<Image> ().fillAmount;
}

public class MenuTests : GameTest {
	[Fact]
	public void MainMenuReloadsCashAndOpensExitDialogAndPlay () {
		// Cash saved before the menu reopens is read back when the menu starts.
		PlayerPrefs.SetInt ("CurrentCash", 700);
		Go (0);
		Assert.Equal (700, CanvasManagment.CurrentCash);
		Canvas.MainMenu_Exit (0);
		Assert.True (Active ("ExitDialog"));
		Canvas.MainMenu_Exit (2);
		Assert.False (Active ("ExitDialog"));
		Canvas.MainMenu_Play ();
		// Play only requests scene 1; this frame opens it.
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionOpensLocksUpToLockedLevelAndLoadsChosenLevel () {
		Go (1);
		// With no prefs, only the first level is open.
		Assert.Equal (new [] { false, true, true }, new [] { Active ("Lock0"), Active ("Lock1"), Active ("Lock2") });
		// LockedLevel 1 opens the second level too; reopening the scene reads the new value.
		PlayerPrefs.SetInt ("LockedLevel", 1);
		Go (1);
		Assert.Equal (new [] { false, false, true }, new [] { Active ("Lock0"), Active ("Lock1"), Active ("Lock2") });
		Canvas.LevelSelection_LevelLoad (2);
		Engine.Frame ();
		Assert.Equal (2, CanvasManagment.CurrentLevel);
		Assert.Equal (2, Application.loadedLevel);
	}
}

public class PlayerSelectionTests : GameTest {
	[Fact]
	public void RightAndLeftShowEachPlayersStateAndWrap () {
		Go (2);
		Canvas.PlayerSelection_Right ();
		Assert.True (Active ("Player1") && Active ("PurchaseButton") && !Active ("Player0"));
		Assert.Equal ("$1000", Find ("Price").GetComponent<Text> ().text);
		Assert.False (Find ("SelectButton").GetComponent<Button> ().interactable);
		Canvas.PlayerSelection_Right ();
		Assert.True (Active ("CoomingSoonBanner") && !Active ("PurchaseButton"));
		Canvas.PlayerSelection_Right ();
		Assert.True (Active ("Player0") && Find ("SelectButton").GetComponent<Button> ().interactable);
		Canvas.PlayerSelection_Left ();
		Assert.Equal (2, CanvasManagment.CurrentPlayer);
		Go (2);
		Assert.True (Active ("CoomingSoonBanner") && !Active ("PurchaseBanner") && !Active ("PurchaseButton"));
	}

	[Fact]
	public void BuyingNeedsCashSavesTheUnlockAndRestoresIt () {
		Go (2);
		Canvas.PlayerSelection_Right ();
		Canvas.PlayerSelection_Purchase (0);
		Assert.True (Active ("Purchase_VideoWindow") && !Active ("InputButtons"));
		Assert.False (Active ("Player0") || Active ("Player1") || Active ("Player2"));
		Canvas.PlayerSelection_Purchase (2);
		CanvasManagment.CurrentCash = 1500;
		Canvas.PlayerSelection_Purchase (0);
		Assert.Equal (1, PlayerPrefs.GetInt ("Player1"));
		Assert.Equal (500, PlayerPrefs.GetInt ("CurrentCash"));
		Assert.True (Find ("SelectButton").GetComponent<Button> ().interactable);
		Go (2);
		Assert.False (Canvas.PlayerSelection.Players[1].Locked);
	}

	[Fact]
	public void RewardedVideoPaysOnceOnlyWhenCompleteAndNoticeCloses () {
		Go (2);
		Canvas.PlayerSelection_Purchase (1);
		HZIncentivizedAd.End (false);
		HZIncentivizedAd.Fetch ();
		HZIncentivizedAd.Show ();
		HZIncentivizedAd.End (true);
		Assert.Equal (0, CanvasManagment.CurrentCash);
		Canvas.PlayerSelection_Purchase (1);
		Assert.True (Active ("videonotavailable"));
		Frames (30);
		Assert.True (Active ("videonotavailable"));
		Frames (10);
		Assert.False (Active ("videonotavailable"));
		Go (2);
		Canvas.PlayerSelection_Purchase (1);
		HZIncentivizedAd.End (true);
		Assert.Equal (500, PlayerPrefs.GetInt ("CurrentCash"));
		HZIncentivizedAd.Fetch ();
		HZIncentivizedAd.Show ();
		HZIncentivizedAd.End (true);
		Assert.Equal (500, CanvasManagment.CurrentCash);
	}

	[Fact]
	public void SelectAndBackLoadTheNextAndPreviousScene () {
		Go (2);
		Canvas.PlayerSelection_Select ();
		Engine.Frame ();
		Assert.Equal (3, Application.loadedLevel);
		Go (2);
		Canvas.PlayerSelection_Back ();
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void BoughtAndSelectedPlayerIsPlayed () {
		Go (2);
		Canvas.PlayerSelection_Right ();
		CanvasManagment.CurrentCash = 1000;
		Canvas.PlayerSelection_Purchase (0);
		Canvas.PlayerSelection_Select ();
		Frames (140);
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (Active ("Player1") && !Active ("Player0"));
	}
}

public class LoadingTests : GameTest {
	[Fact]
	public void LoadingScreenOpensTheChosenLevelWhenFull () {
		// Loading opens the level in CurrentLevel. Its bar is between 0.3 and 0.7 after 60 frames,
		// and scene 4 is up within 140.
		CanvasManagment.CurrentLevel = 1;
		Go (3);
		Frames (60);
		Assert.InRange (Fill ("FillerImage"), 0.3f, 0.7f);
		Frames (80);
		Assert.Equal (4, Application.loadedLevel);
		Assert.True (Active ("Level1"));
	}

	[Fact]
	public void LoadingBarHandlerFillsAndOpensGameplay () {
		Go (6);
		Frames (9);
		Assert.Equal (0.08, Fill ("FillBar"), 4);
		Frames (120);
		Assert.Equal (4, Application.loadedLevel);
	}
}

public class GamePlayTests : GameTest {
	[Fact]
	public void ChosenLevelAndPlayerPlayAndWinComesOnceAfterAllTargets () {
		// Player2 and Level0 come up, and both the camera and the attacker take Player2. Enemy0 at
		// zero power clears one of Level0's two targets, which is not enough to win. Enemy1 clears
		// the second, and YouWin shows with a single reward of 1000, not one per frame.
		CanvasManagment.CurrentPlayer = 2;
		Go (4);
		Assert.True (Active ("Level0") && Active ("Player2") && !Active ("Player0"));
		Assert.Equal (Find ("Player2").transform, Find ("Camera").GetComponent<ThirdPersonOrbitCamBasic> ().player);
		Assert.Equal (Find ("Player2").GetComponent<PlayerController> (), Find ("Attacker").GetComponent<PlayerAttacker> ().ap);
		Find ("Enemy0").GetComponent<EnmyAI> ().Power = 0;
		Frames (2);
		Assert.False (Active ("YouWin"));
		Find ("Enemy1").GetComponent<EnmyAI> ().Power = 0;
		Frames (3);
		Assert.True (Active ("YouWin"));
		Assert.Equal (1000, CanvasManagment.CurrentCash);
	}

	[Fact]
	public void WinSavesCashUnlocksOnlyFromFurthestLevelAndGoesNext () {
		// Winning stops time and saves the cash plus LockedLevel 1 from level 0. A second win from
		// level 0, which is already behind the unlocked level, adds cash but leaves LockedLevel at
		// 1. Option 3 goes through loading to the next level.
		Go (4);
		Canvas.GamePlay_YouWin (0);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (new [] { 1000, 1 }, new [] { PlayerPrefs.GetInt ("CurrentCash"), PlayerPrefs.GetInt ("LockedLevel") });
		Canvas.GamePlay_YouWin (0);
		Assert.Equal (new [] { 2000, 1 }, new [] { PlayerPrefs.GetInt ("CurrentCash"), PlayerPrefs.GetInt ("LockedLevel") });
		Canvas.GamePlay_YouWin (3);
		Engine.Frame ();
		Assert.Equal (3, Application.loadedLevel);
		Frames (140);
		Assert.True (Active ("Level1"));
	}

	[Fact]
	public void PauseAndInputSettings () {
		// Pause option 0 opens the window and stops time, 2 closes it and restarts time, and 3
		// swaps to settings. Input choice 1 shows the buttons, 2 shows neither, and 3 shows
		// steering. Each choice is saved, closes settings and leaves time running.
		Go (4);
		Canvas.Gameplay_pause (0);
		Assert.True (Time.timeScale == 0 && Active ("PauseWindow"));
		Canvas.Gameplay_pause (2);
		Assert.True (Time.timeScale == 1 && !Active ("PauseWindow"));
		var shown = new [] { new [] { true, false }, new [] { false, false }, new [] { false, true } };
		for (int i = 1; i <= 3; i++) {
			Canvas.Gameplay_pause (0);
			Canvas.Gameplay_pause (3);
			Assert.True (Active ("SettingWindow") && !Active ("PauseWindow"));
			Canvas.GamePlay_InputSettings (i);
			Assert.Equal (i, PlayerPrefs.GetInt ("CurrentInput"));
			Assert.Equal (shown[i - 1], new [] { Active ("ButtonsOr2d"), Active ("SteeringOr3d") });
			Assert.True (Time.timeScale == 1 && !Active ("SettingWindow"));
		}
		Canvas.Gameplay_pause (3);
		// A choice outside 1 to 3 still closes settings and restarts time.
		Canvas.GamePlay_InputSettings (4);
		Assert.True (Time.timeScale == 1 && !Active ("SettingWindow"));
	}

	[Fact]
	public void PowerDownOfferStopsTimeAndContinueShowsLossAfterDeadAnimation () {
		// PowerDown 0 offers a video, stops time and hides the controls, and 1 closes the offer
		// and restores them. Choosing 2 after the offer sets Dead on the player's animator.
		// YouLoss then shows between frame 150 and frame 170, stopping time.
		Go (4);
		Canvas.PowerDown (0);
		Assert.True (Time.timeScale == 0 && Active ("WatchVideo") && !Active ("InputFolder"));
		Canvas.PowerDown (1);
		Assert.True (Time.timeScale == 1 && !Active ("WatchVideo") && Active ("InputFolder"));
		Canvas.PowerDown (0);
		Canvas.PowerDown (2);
		Assert.Equal (true, Find ("Player0").GetComponent<Animator> ().parameters["Dead"]);
		Frames (150);
		Assert.False (Active ("YouLoss"));
		Frames (20);
		Assert.True (Time.timeScale == 0 && Active ("YouLoss"));
	}

	[Fact]
	public void LossScreensAndTheirButtons () {
		// The busted, drown and game-over screens each pause the music. Game over leaves time
		// running, while YouLoss stops it. Loss option 1 opens scene 1, and option 2 opens scene
		// 2.
		Go (4);
		var music = Find ("Canvas").GetComponent<AudioSource> ();
		Canvas.GamePlay_YouLoss_Busted (0);
		Assert.True (Active ("Busted") && !music.isPlaying);
		music.Play ();
		Canvas.GamePlay_YouLoss_Drown (0);
		Assert.True (Active ("YouDrown") && !music.isPlaying);
		music.Play ();
		Canvas.GamePlay_YouLoss_GameOver (0);
		Assert.True (Active ("GameOver") && !music.isPlaying && Time.timeScale == 1);
		Canvas.GamePlay_YouLoss (0);
		Assert.True (Active ("YouLoss") && Time.timeScale == 0);
		Canvas.GamePlay_lossinput (1);
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		Go (4);
		Canvas.GamePlay_lossinput (2);
		Engine.Frame ();
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void RetryFromLossGetsThroughLoadingBackToGameplay () {
		// Zero power brings up the loss screen. Retry, option 3, passes through loading and
		// returns to gameplay with time back at 1.
		Go (4);
		StatusBar.PlayerPower = 0;
		Engine.Frame ();
		Canvas.GamePlay_lossinput (3);
		Frames (140);
		Assert.Equal (4, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ClosingObjectiveRunsTime () {
		Go (4);
		Time.timeScale = 0;
		Canvas.Gameplay_Objective ();
		Assert.True (Time.timeScale == 1 && !Active ("Objective"));
	}

	[Fact]
	public void StatusBarDrainsAndRecoversStaminaAndShowsLife () {
		// Laser drains 0.005 stamina a frame, so 10 frames take it from 1 to 0.95, and Flash
		// drains at the same rate. Moving forward holds stamina still, and standing still recovers
		// 0.0001 a frame, so 10 frames take it from 0.90 to 0.901. Life shows PlayerPower, and
		// zero power shows YouLoss.
		Go (4);
		PlayerController.MyPlayer.Laser = true;
		Frames (10);
		Assert.Equal (0.95, Fill ("Stamina"), 4);
		PlayerController.MyPlayer.Laser = false;
		PlayerController.MyPlayer.Flash = true;
		Frames (10);
		Assert.Equal (0.90, StatusBar.PlayerStamina, 4);
		PlayerController.MyPlayer.Flash = false;
		Input.axes["Vertical"] = 1;
		Frames (10);
		Assert.Equal (0.90, StatusBar.PlayerStamina, 4);
		Input.axes["Vertical"] = 0;
		Frames (10);
		Assert.Equal (0.901, StatusBar.PlayerStamina, 4);
		StatusBar.PlayerPower = 0.5f;
		Engine.Frame ();
		Assert.Equal (0.5, Fill ("Life"));
		StatusBar.PlayerPower = 0;
		Engine.Frame ();
		Assert.True (Active ("YouLoss"));
	}

	[Fact]
	public void EnemyPowerBarShowsEnemyPower () {
		Go (4);
		// EnemyPower reads Enemy0, the first enemy of Level0.
		Find ("Enemy0").GetComponent<EnmyAI> ().Power = 0.3f;
		Engine.Frame ();
		Assert.Equal (0.3, Fill ("EnemyPower"), 4);
	}

	[Fact]
	public void AnimatorReseterIdlesFightInButtonStateAndTracksGround () {
		// In the state tagged BTN, the reseter turns on root motion and clears FightCode and Fire.
		// Grounded follows whether the state is Ground.
		Go (4);
		var anim = Find ("Player0").GetComponent<Animator> ();
		anim.SetInteger ("FightCode", 3);
		anim.SetBool ("Fire", true);
		anim.Play ("BTN");
		Engine.Frame ();
		Assert.True (anim.applyRootMotion && 0.Equals (anim.parameters["FightCode"]) && false.Equals (anim.parameters["Fire"]));
		Assert.False (PlayerController.MyPlayer.Grounded);
		anim.Play ("Ground");
		Engine.Frame ();
		Assert.True (PlayerController.MyPlayer.Grounded);
	}

	[Fact]
	public void MyPlayerControllerTakesJoystickAxes () {
		Go (4);
		// The joystick axes reach the player through CrossPlatformInputManager, which reads the
		// same Input.axes.
		Input.axes["Horizontal"] = 0.5f;
		Input.axes["Vertical"] = -1;
		Engine.Frame ();
		var player = Find ("Player0").GetComponent<MyPlayerController> ();
		Assert.Equal (new [] { 0.5f, -1 }, new [] { player.hMove, player.vMove });
	}

	[Fact]
	public void TouchPadFollowsADragBegunInItsBand () {
		// A touch begun at x 400 is tracked, its delta is copied, and Ended sets it back to zero.
		// With two touches, only finger 1, begun at 400, is followed, by its fingerId. Touches
		// begun at x 100 or x 900 are ignored.
		Go (4);
		Input.touches = new [] { new Touch { phase = TouchPhase.Began, position = new Vector2 (400, 10), deltaPosition = new Vector2 (3, 4) } };
		Engine.Frame ();
		Assert.Equal (new [] { 3f, 4 }, new [] { TouchInput.xValue, TouchInput.yValue });
		Input.touches[0].phase = TouchPhase.Ended;
		Engine.Frame ();
		Assert.Equal (0, TouchInput.xValue);
		Input.touches = new [] { new Touch { phase = TouchPhase.Began, position = new Vector2 (100, 10) },
			new Touch { fingerId = 1, phase = TouchPhase.Began, position = new Vector2 (400, 10) } };
		Engine.Frame ();
		Input.touches = new [] { new Touch { fingerId = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2 (5, 6) } };
		Engine.Frame ();
		Assert.Equal (new [] { 5f, 6 }, new [] { TouchInput.xValue, TouchInput.yValue });
		Input.touches = new [] { new Touch { phase = TouchPhase.Began, position = new Vector2 (900, 10), deltaPosition = new Vector2 (3, 4) } };
		Engine.Frame ();
		Input.touches[0].phase = TouchPhase.Moved;
		Engine.Frame ();
		Assert.Equal (0, TouchInput.xValue);
	}
}

public class CustomizeTests : GameTest {
	[Fact]
	public void OrbitYawsWithLeftMouseAndPitchesWithRight () {
		// Left mouse with Mouse X at 22.5 turns the camera a quarter circle over 10 frames around
		// the character at the origin, from (0, 1, -3) to x = -3 and z = 0. Right mouse then
		// pitches it up while z stays at 0.
		Go (5);
		var camera = Find ("OrbitCamera").transform;
		Input.keys.Add (KeyCode.Mouse0);
		Input.axes["Mouse X"] = 22.5f;
		Input.axes["Mouse Y"] = 1;
		Frames (10);
		Assert.Equal (-3, camera.position.x, 2);
		Input.keys.Clear ();
		Input.keys.Add (KeyCode.Mouse1);
		Frames (10);
		Assert.Equal (0, camera.position.z, 2);
		Assert.True (camera.position.y > 1.1);
	}

	[Fact]
	public void SavedItemsShowAndAChoiceShowsOnlyIt () {
		// The main menu reads the saved weapon and helmet, so it must start before the customize
		// scene. Choosing an item shows only that item, and an index past the items hides them all
		// while still storing the choice.
		PlayerPrefs.SetInt ("CurrentWeapon", 1);
		PlayerPrefs.SetInt ("CurrentHalmet", 1);
		Go (0);
		Go (5);
		Assert.True (Active ("Weapon1") && Active ("Helmet1") && !Active ("Weapon0"));
		Canvas.ChrachterSelection_Shield (0);
		Assert.True (Active ("Shield0") && !Active ("Shield1"));
		Canvas.ChrachterSelection_Weapon (0);
		Assert.True (Active ("Weapon0") && !Active ("Weapon1"));
		Canvas.ChrachterSelection_Halmet (5);
		Assert.True (CanvasManagment.CurrentHalmet == 5 && !Active ("Helmet0") && !Active ("Helmet1"));
	}
}
