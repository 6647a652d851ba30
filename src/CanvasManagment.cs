/*
 * Runs the UI of every scene from one MonoBehaviour. The CurrentScene value set in the Inspector
 * picks which setup branch Start runs, and UI buttons call the public handlers, many of which take
 * an int that selects a case. Progress is held in static fields and mirrored to PlayerPrefs so it
 * survives scene loads and restarts: cash, chosen player, input mode, gear indexes, unlocked level
 * count and bought players. Start reloads those fields from PlayerPrefs only in the Mainmenu
 * branch. Scene changes go by build index: forward handlers load loadedLevel + 1, back handlers
 * loadedLevel - 1, and some load index 1 or 2 directly. Modal windows set Time.timeScale to 0 and
 * closing them sets it back to 1, while rewarded and interstitial ads go through the HZ ad
 * classes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Heyzap;

using System;

/// <summary>
/// MyCanvas is assigned in Start, so it refers to the instance whose Start ran most recently, and
/// static code such as the ad listener reaches the UI through it.
/// </summary>
public class CanvasManagment : MonoBehaviour {

    GameObject video;
    int amount;

    /// <summary>
    /// Set true just before a rewarded ad is shown from PlayerSelection_Purchase(1). The ad
    /// listener pays only while it is true, and both Reawarded_Video and an incomplete result clear
    /// it, so a completed ad pays once.
    /// </summary>
    public static bool iscash = false;

    #region enumration
    /// <summary>
    /// Filled in Start from this object's RectTransform.
    /// </summary>
    public static RectTransform MyRect;
    /// <summary>
    /// CurrentScene only chooses a branch in Start; none of these values is used as a build index
    /// by the code here.
    /// </summary>
    public enum MyScene { Mainmenu = 0, Levelselection = 1, PlayerSelection = 2, Loading = 3, GamePlay = 4, ChrachterCustomize = 5 };
    public MyScene CurrentScene;
    #endregion

    #region Mainmenu var's
    /// <summary>
    /// Each nested serializable group holds the Inspector references for one scene; the handlers
    /// for a scene read the matching group.
    /// </summary>
    [System.Serializable]
    public class MM
    {
        public GameObject ExitDialog;
    }
    public MM MainMenu;
    #endregion Mainmenu var's

    #region Levelselection var's
    [System.Serializable]
    public class LS
    {
        /// <summary>
        /// Index i covers level i; LevelSelection_LevelLocks hides entries 0 through the saved
        /// LockedLevel.
        /// </summary>
        public GameObject[] Locks;
    }

    public LS LevelSelecion;
    #endregion Levelselection var's

    #region PlayerSelection

    /// <summary>
    /// Used both for players and for customization items; in both cases Player holds the shown
    /// object. For players, the object's name is also the PlayerPrefs key that records a purchase.
    /// </summary>
    [System.Serializable]
    public class PlayerMenu
    {
        public GameObject Player;
        public int Price;
        /// <summary>
        /// Inspector starting value only; PlayerSelection_Start clears it at runtime when the
        /// player's purchase key is 1.
        /// </summary>
        public bool Locked;
        /// <summary>
        /// Checked only after Locked, so a player that is both locked and flagged shows the
        /// purchase UI.
        /// </summary>
        public bool CoomingSoon;
    }

    [System.Serializable]
    public class CS
    {
        public GameObject CoomingSoonBanner;
        public GameObject PurchaseBanner;
        public GameObject SelectButton;
        public GameObject PurchaseButton;
        public GameObject Purchase_VideoWindow;
        public GameObject CongratsOnCoinWindow;
        public GameObject UnlockedPlayerWindow;
        public GameObject InputButtons;
        public GameObject videonotavailable;
        /// <summary>
        /// Added to cash when a rewarded ad completes while iscash is true.
        /// </summary>
        public int RewardAmount;
        public float PlayerRotateSpeed;
        public PlayerMenu[] Players;
    }

    public CS PlayerSelection;
    #endregion

    #region ChrachterSelection Var's
    [System.Serializable]
    public class CC
    {
        public GameObject CoomingSoonBanner;
        public GameObject PurchaseBanner;
        public GameObject SelectButton;
        public GameObject PurchaseButton;
        public GameObject Purchase_VideoWindow;
        public GameObject CongratsOnCoinWindow;
        public GameObject UnlockedPlayerWindow;
        public GameObject InputButtons;
        public int RewardAmount;
        public float PlayerRotateSpeed;
        public PlayerMenu[] Players;
        public PlayerMenu[] Halmets;
        public PlayerMenu[] Shields;
        public PlayerMenu[] Thunder;
        public PlayerMenu[] Weapons;
    }

    public CC ChrachterCustomize;
    #endregion Chrachter Selection Var's

    #region MyLoading
    [System.Serializable]
    public class LD
    {
        /// <summary>
        /// Must carry an Image; its fillAmount is the progress bar that MyLoading advances.
        /// </summary>
        public GameObject FillerImage;
    }
    public LD Loading;
    /// <summary>
    /// Static, so the value crosses scene loads. LevelSelection_LevelLoad sets it and
    /// GamePlay_YouWin(3) increments it; it is not written to PlayerPrefs.
    /// </summary>
    public static int CurrentLevel;
    /// <summary>
    /// This and the fields below it are loaded from PlayerPrefs in the Mainmenu branch of Start; a
    /// key that was never saved reads as 0.
    /// </summary>
    public static int CurrentInput;
    public static int CurrentPlayer;
    public static int CurrentCash;
    public static int CurrentWeapon;
    public static int CurrentHalmet;
    public static int CurrentShield;
    public static int CurrentThunder;
    /// <summary>
    /// Held so that MyLoading can release scene activation once the bar is full.
    /// </summary>
    AsyncOperation async;
    #endregion

    #region GamePlay
    [System.Serializable]
    public class GP
    {
        public GameObject YouWin;
        public GameObject YouLoss;
        public GameObject YouDrown;
        public GameObject GameOver;
        public GameObject Busted;
        public GameObject Objective;
        public GameObject WatchVideo;
        public GameObject Player;
        public GameObject PauseWindow;
        public GameObject SettingWindow;
        public GameObject InputFolder;
        /// <summary>
        /// GamePlay_InputSettings turns this and ButtonsOr2d on or off to match the chosen input
        /// mode.
        /// </summary>
        public GameObject SteeringOr3d;
        public GameObject ButtonsOr2d;
    }

    public GP GamePlay;



    #endregion GamePlay


    //making this facility static so it would be easy to access from other scripts
    public static CanvasManagment MyCanvas;


    /// <summary>
    /// Registers a listener that matches ad states by string and ignores every other state. On a
    /// completed ad while iscash is set, it pays PlayerSelection.RewardAmount through MyCanvas,
    /// closes the video window and restores the input buttons. An incomplete result clears iscash,
    /// so a later completion does not pay for the abandoned ad.
    /// </summary>
    public void showreward() {
        HZIncentivizedAd.AdDisplayListener myListener = new HZIncentivizedAd.AdDisplayListener((adState, adTag) => {
            if (adState.Equals("incentivized_result_complete")) {
               
                if (CanvasManagment.iscash)
                {
                    // Example: with cash 300 and RewardAmount 500, the saved cash becomes 800.
                    Reawarded_Video(CanvasManagment.MyCanvas.PlayerSelection.RewardAmount);
                    PlayerSelection.Purchase_VideoWindow.SetActive(false);
                    CanvasManagment.MyCanvas.PlayerSelection.InputButtons.SetActive(true);

                }

            }
            if (adState.Equals("incentivized_result_incomplete")) {
                CanvasManagment.iscash = false;
            }

        });
        HZIncentivizedAd.SetDisplayListener(myListener);
    }

    /// <summary>
    /// Clears iscash before paying so that a repeated callback adds nothing. It then saves the new
    /// total and reactivates the current player model, which PlayerSelection_Purchase(0) had
    /// hidden.
    /// </summary>
    public void Reawarded_Video(int WinAmount) {
        CanvasManagment.iscash = false;
        CanvasManagment.CurrentCash += WinAmount;
        PlayerPrefs.SetInt("CurrentCash", CanvasManagment.CurrentCash);
        PlayerSelection.Players[CanvasManagment.CurrentPlayer].Player.SetActive(true);
    }

    public void SkipAbleVideo() {
    }

    /// <summary>
    /// The Name argument is not used. With timeScale at 0, physics and animation freeze, and so do
    /// Invoke delays, because Invoke counts scaled time.
    /// </summary>
    public static void StopTimeScale(string Name)
    {
        Time.timeScale = 0;
    }
    public static void ResumeTimeScale(string Name)
    {
        Time.timeScale = 1;
    }


    /// <summary>
    /// Every branch except ChrachterCustomize sets timeScale to 1, because an earlier scene may
    /// have left it at 0 and the Invoke-based loading bar would then never advance.
    /// </summary>
    void Start () {
        MyRect = transform.GetComponent<RectTransform>();


        MyCanvas = this;
        if (CurrentScene == MyScene.Mainmenu)
        {
            Time.timeScale = 1;
            // The Mainmenu scene must run before the others for saved progress to reach the
            // statics; elsewhere they keep whatever the previous scene left.
            CanvasManagment.CurrentInput = PlayerPrefs.GetInt("CurrentInput");
            CanvasManagment.CurrentPlayer = PlayerPrefs.GetInt("CurrentPlayer");
            CanvasManagment.CurrentCash = PlayerPrefs.GetInt("CurrentCash");
            CanvasManagment.CurrentWeapon = PlayerPrefs.GetInt("CurrentWeapon");
            CanvasManagment.CurrentHalmet = PlayerPrefs.GetInt("CurrentHalmet");
            CanvasManagment.CurrentShield = PlayerPrefs.GetInt("CurrentShield");
            CanvasManagment.CurrentThunder = PlayerPrefs.GetInt("CurrentThunder");
        }
        else if (CurrentScene == MyScene.Loading)
        {
            Time.timeScale = 1;
            HZIncentivizedAd.Fetch();
            // Starts loading the next build index in the background but holds activation until
            // MyLoading finishes the bar.
            async = SceneManager.LoadSceneAsync(Application.loadedLevel + 1);
            async.allowSceneActivation = false;
            MyLoading();
        }
        else if (CurrentScene == MyScene.PlayerSelection)
        {
            Time.timeScale = 1;
            HZIncentivizedAd.Fetch();
            ResumeTimeScale("Player Selection");
            PlayerSelection_Start();
        } else if (CurrentScene == MyScene.Levelselection)
        {
            Time.timeScale = 1;
            HZIncentivizedAd.Fetch();
            Debug.Log("lock is" + PlayerPrefs.GetInt("LockedLevel"));
            LevelSelection_LevelLocks();
        }
        else if (CurrentScene == MyScene.GamePlay)
        {
            Time.timeScale = 1;
            HZIncentivizedAd.Fetch();
        }
        else if (CurrentScene == MyScene.ChrachterCustomize)
        {
            // This branch leaves timeScale as it is.
            HZIncentivizedAd.Fetch();
            CS_Start();
        }

      

    }


    /// Level Selection Start
    public void LevelSelection_LevelLoad(int i)
    {
        // The interstitial is requested before the level index i is stored and the next scene
        // loads.
        HZInterstitialAd.Show();
        CurrentLevel = i;
		Application.LoadLevel(Application.loadedLevel+1);
	}

    public void LevelSelection_Back()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    public void LevelSelection_LevelLocks()
    {
        // LockedLevel counts from 0. For example, LockedLevel 2 hides Locks[0], [1] and [2]. The
        // length check stops the loop once the saved value runs past the array.
        for (int i = 0; i <= PlayerPrefs.GetInt("LockedLevel") && i < LevelSelecion.Locks.Length; i++)
        {
            LevelSelecion.Locks[i].SetActive(false);
        }
    }

    /// Level Selection End


    /// <summary>
    /// Mainmenu Start
    /// </summary>
    public void MainMenu_Play()
    {
        SceneManager.LoadScene(Application.loadedLevel + 1);
    }

    public void MainMenu_More(string link)
    {
        Application.OpenURL(link);

    }

    
     
    public void MainMenu_Rate(string link)
    {
        Application.OpenURL(link);
    }

    /// <summary>
    /// 0 opens the exit dialog, 1 quits, and any other value closes the dialog.
    /// </summary>
    public void MainMenu_Exit(int i)
    {
        if (i == 0)
        {
            MainMenu.ExitDialog.SetActive(true);
        }
        else if(i == 1)
        {
            Application.Quit();
        }
        else
        {
            MainMenu.ExitDialog.SetActive(false);
        }
    }

    /// <summary>
    /// Mainmenu End
    /// </summary>




    /// <summary>
    /// Player Selction Start
    /// </summary>
   

    void PlayerSelection_Start()
    {
        // CurrentPlayer must be a valid index into Players; it comes from PlayerPrefs or from the
        // previous scene's statics.
        PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);

        for (int i = 0; i < PlayerSelection.Players.Length; i ++)
        {
            if (PlayerSelection.Players[i].Locked)
            {
                // PlayerPrefs.GetInt returns 0 for a player never bought, so that player stays
                // locked.
                if (PlayerPrefs.GetInt(PlayerSelection.Players[i].Player.name) == 1)
                {
                    PlayerSelection.Players[i].Locked = false;
                }
            }
        }

        // Only the locked and coming-soon cases change the buttons here. For an available player,
        // the buttons keep their starting state from the scene.
        if (PlayerSelection.Players[CurrentPlayer].Locked)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(false);
            PlayerSelection.PurchaseBanner.SetActive(true);
            PlayerSelection.PurchaseButton.SetActive(true);
            // Child 0 of the purchase button must hold a Text; a Price of 500 shows as "$500".
            PlayerSelection.PurchaseButton.transform.GetChild(0).GetComponent<Text>().text = "$" + PlayerSelection.Players[CurrentPlayer].Price.ToString();
        }
        else if (PlayerSelection.Players[CurrentPlayer].CoomingSoon)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(true);
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the current model and steps forward, wrapping from the last index to 0. For example,
    /// with 4 players, 3 becomes 0. It then sets the buttons for the new player and shows its
    /// model.
    /// </summary>
    public void PlayerSelection_Right()
    {
        PlayerSelection.Players[CanvasManagment.CurrentPlayer].Player.SetActive(false);

        if (CanvasManagment.CurrentPlayer == PlayerSelection.Players.Length - 1)
        {
            CanvasManagment.CurrentPlayer = 0;
        }
        else
        {
            CanvasManagment.CurrentPlayer++;
        }
        // Locked takes precedence over coming soon; only a player with neither flag makes Select
        // interactable and hides every banner.
        if (PlayerSelection.Players[CurrentPlayer].Locked)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(false);
            PlayerSelection.PurchaseBanner.SetActive(true);
            PlayerSelection.PurchaseButton.SetActive(true);
            PlayerSelection.PurchaseButton.transform.GetChild(0).GetComponent<Text>().text = "$" + PlayerSelection.Players[CurrentPlayer].Price.ToString();
           
        }
        else if (PlayerSelection.Players[CurrentPlayer].CoomingSoon)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(true);
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
        }
        else
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = true;
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
            PlayerSelection.CoomingSoonBanner.SetActive(false);
        }

        Debug.Log(CurrentPlayer.ToString());
        PlayerSelection.Players[CanvasManagment.CurrentPlayer].Player.SetActive(true);
    }

    /// <summary>
    /// Mirror of PlayerSelection_Right, stepping backward and wrapping from 0 to Length - 1.
    /// </summary>
    public void PlayerSelection_Left()
    {

        PlayerSelection.Players[CanvasManagment.CurrentPlayer].Player.SetActive(false);

        if (CanvasManagment.CurrentPlayer == 0)
        {
            CanvasManagment.CurrentPlayer = PlayerSelection.Players.Length -1;
        }
        else
        {
            CanvasManagment.CurrentPlayer--;
        }

        if (PlayerSelection.Players[CurrentPlayer].Locked)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(false);
            PlayerSelection.PurchaseBanner.SetActive(true);
            PlayerSelection.PurchaseButton.SetActive(true);
            PlayerSelection.PurchaseButton.transform.GetChild(0).GetComponent<Text>().text = "$" + PlayerSelection.Players[CurrentPlayer].Price.ToString();
          
        }
        else if (PlayerSelection.Players[CurrentPlayer].CoomingSoon)
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = false;
            PlayerSelection.CoomingSoonBanner.SetActive(true);
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
        }
        else
        {
            PlayerSelection.SelectButton.GetComponent<Button>().interactable = true;
            PlayerSelection.PurchaseBanner.SetActive(false);
            PlayerSelection.PurchaseButton.SetActive(false);
            PlayerSelection.CoomingSoonBanner.SetActive(false);
        }

        Debug.Log(CurrentPlayer.ToString());
        PlayerSelection.Players[CanvasManagment.CurrentPlayer].Player.SetActive(true);
    }
    /// <summary>
    /// Runs through Invoke 0.7 seconds after the "video not available" message appears. It closes
    /// the video window and the message and shows the current model again.
    /// </summary>
    public void waitforpopup()
    {
        PlayerSelection.Purchase_VideoWindow.SetActive(false);
        PlayerSelection.InputButtons.SetActive(true);
        PlayerSelection.videonotavailable.SetActive(false);
        PlayerSelection.Players[CanvasManagment.CurrentPlayer].Player.SetActive(true);
    }
  

    /// <summary>
    /// 0 buys the current player or opens the earn-cash video window, 1 plays a rewarded ad, 2
    /// declines the ad, and 3 closes the unlocked window.
    /// </summary>
    public void PlayerSelection_Purchase(int i)

    {
        if (i == 0) //Purchase bola hai
        {
            if (CurrentCash >= PlayerSelection.Players[CurrentPlayer].Price) //user balanace hy inut cash se
            {
                // The purchase key is saved before the cash is deducted. Example: cash 1200 and
                // Price 1000 leave 200.
                PlayerPrefs.SetInt(PlayerSelection.Players[CurrentPlayer].Player.name, 1);
                CurrentCash -= PlayerSelection.Players[CurrentPlayer].Price;
                PlayerPrefs.SetInt("CurrentCash", CanvasManagment.CurrentCash);
                PlayerSelection.Players[CurrentPlayer].Locked = false;
                // PlayerSelection_Start alone sets nothing for an unlocked player. Stepping Left
                // and then Right returns to the same index and runs the branch that enables Select
                // and hides the purchase banner and button.
                PlayerSelection_Start();
                PlayerSelection_Left();
                PlayerSelection_Right();
            }
            else
            { // User Do not have enough money show ad and earn and buy cash
                // Hides every model while the video window is open; waitforpopup, case 2 and
                // Reawarded_Video each bring back only the current one.
                for (int i2 = 0; i2 <= PlayerSelection.Players.Length - 1; i2++)
                {
                    PlayerSelection.Players[i2].Player.SetActive(false);
                }

                PlayerSelection.Purchase_VideoWindow.SetActive(true);
                PlayerSelection.InputButtons.SetActive(false);

            }
        }
        else if (i == 1) //yes need more cash
        {

            if (HZIncentivizedAd.IsAvailable())
            {
                // The ad is shown first, then iscash is set and the listener registered within the
                // same call, before any callback from the shown ad is handled here.
                HZIncentivizedAd.Show();
                CanvasManagment.iscash= true;
                showreward();
            }
            else
            {
                // Without an ad, the message stays up until waitforpopup runs 0.7 seconds later.
                PlayerSelection.videonotavailable.SetActive(true);
                Invoke("waitforpopup", 0.7f);
            }
        }
        else if (i == 2) //no need more cash
        {
            PlayerSelection.Players[CurrentPlayer].Player.SetActive(true);
            PlayerSelection.Purchase_VideoWindow.SetActive(false);
            PlayerSelection.InputButtons.SetActive(true);
        }
        else if (i == 3) //count ok
        {
            PlayerSelection.UnlockedPlayerWindow.SetActive(false);
            PlayerSelection.InputButtons.SetActive(true);
        }
    }

    /// <summary>
    /// The chosen player reaches the next scene through the static CurrentPlayer.
    /// </summary>
    public void PlayerSelection_Select()
    {
        HZInterstitialAd.Show();
        SceneManager.LoadScene(Application.loadedLevel + 1);
    }

    public void PlayerSelection_Back()
    {
        SceneManager.LoadScene(Application.loadedLevel - 1);
    }


    /// <summary>
    /// Player Selection Finished
    /// </summary>

    void MyLoading()
    {
        // Adds 0.008 per call and calls itself again after 0.01 seconds of scaled time, so the bar
        // needs 125 calls. Invoke fires at most once per frame, so this is about 2 seconds at 60
        // frames per second. Image clamps fillAmount to 1, which lets the equality check succeed.
        Loading.FillerImage.GetComponent<Image>().fillAmount += .008f;

        if (Loading.FillerImage.GetComponent<Image>().fillAmount == 1)
        {
            async.allowSceneActivation = true;
        }

        Invoke("MyLoading", .01f);
    }



    /// <summary>
    /// Gameplay Starts
    /// </summary>

    public void Gameplay_pause(int i)
    {
        // 0 pauses and opens the pause window, 1 loads build index 1, 2 resumes, and 3 swaps to
        // the settings window while time stays stopped.
        if (i == 0)
        {
            StopTimeScale("Game Pause open");
            GamePlay.PauseWindow.SetActive(true);
        }
        else if (i == 1)
        {
            // timeScale stays at 0 here; the next scene's Start sets it back to 1 in its
            // CurrentScene branch.
            SceneManager.LoadScene(1);
        }
        else if (i == 2)
        {
            ResumeTimeScale("Game Pause open");
            GamePlay.PauseWindow.SetActive(false);
        }
        else if(i == 3)
        {
            GamePlay.SettingWindow.SetActive(true);
            GamePlay.PauseWindow.SetActive(false);
        }
    }

    /// <summary>
    /// Saves mode 1, 2 or 3 under "CurrentInput", which only the Mainmenu Start reads back into the
    /// static. Mode 2 hides both control sets. Case 4 closes the window without saving. Every case
    /// resumes time.
    /// </summary>
    public void GamePlay_InputSettings(int i)
    {
        if (i == 1) //button
        {
            PlayerPrefs.SetInt("CurrentInput", 1);
            GamePlay.SteeringOr3d.SetActive(false);
            GamePlay.ButtonsOr2d.SetActive(true);
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
        else if (i == 2) //touch scren
        {
            PlayerPrefs.SetInt("CurrentInput", 2);
            GamePlay.SteeringOr3d.SetActive(false);
            GamePlay.ButtonsOr2d.SetActive(false);
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
        else if (i == 3) //joy stick
        {
            PlayerPrefs.SetInt("CurrentInput", 3);
            GamePlay.SteeringOr3d.SetActive(true);
            GamePlay.ButtonsOr2d.SetActive(false);
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
        else if (i == 4) //cancel
        {
            GamePlay.SettingWindow.SetActive(false);
            ResumeTimeScale("SettingWindowClose");
        }
    }

    /// <summary>
    /// Case 0 freezes time, adds 1000 cash and unlocks one more level only when the level being
    /// played is the highest unlocked one. Example: CurrentLevel 2 and LockedLevel 2 give
    /// LockedLevel 3, while replaying level 0 unlocks nothing.
    /// </summary>
    public void GamePlay_YouWin(int i)
    {
        if (i == 0)
        {
            StopTimeScale("You Win");
            GamePlay.YouWin.SetActive(true);
            this.gameObject.GetComponent<AudioSource>().Pause();
            CanvasManagment.CurrentCash += 1000;
            if (CurrentLevel >= PlayerPrefs.GetInt("LockedLevel"))
            {
                PlayerPrefs.SetInt("LockedLevel", PlayerPrefs.GetInt("LockedLevel") + 1);
                Debug.Log("locked is now"+ PlayerPrefs.GetInt("LockedLevel"));
            }
            PlayerPrefs.SetInt("CurrentCash", CurrentCash);
        }
        else if (i == 1) //mainmenu
        {
            ResumeTimeScale("You Win");
            SceneManager.LoadScene(1);
        }
        else if (i == 2) //Retry
        {
            ResumeTimeScale("You Win");
            // Retry and Next both load the build index one below the current one; Next also shows
            // an interstitial and increments CurrentLevel first.
            SceneManager.LoadScene(Application.loadedLevel - 1);
        }
        else if (i == 3) //Next
        {
            HZInterstitialAd.Show();
            ResumeTimeScale("You Win");
            Debug.Log("currentlevel" + CurrentLevel);
            CurrentLevel++;
            SceneManager.LoadScene(Application.loadedLevel - 1);
        }
    }

    /// <summary>
    /// 0 offers the video and freezes time, and 1 restores the input and resumes. Case 2 must
    /// resume time before its Invoke, because a scaled 3.2-second delay never elapses at timeScale
    /// 0.
    /// </summary>
    public void PowerDown(int i) //Power down
    {
        if (i == 0)
        {
            GamePlay.WatchVideo.SetActive(true);
            GamePlay.InputFolder.SetActive(false);
            StopTimeScale("Power Down");
        }
        else if (i == 1) //Do not want to continue
        {
            GamePlay.InputFolder.SetActive(true);
            GamePlay.WatchVideo.SetActive(false);
            ResumeTimeScale("Power Down");
        }
        else if (i == 2) //yes want to continue
        {
            ResumeTimeScale("Power Down");
            GamePlay.WatchVideo.SetActive(false);
            // The player's Animator must have a bool parameter named "Dead".
            GamePlay.Player.GetComponent<Animator>().SetBool("Dead", true);
            Invoke("dead", 3.2F);
        }
    }

    /// <summary>
    /// Invoked 3.2 seconds after PowerDown(2) to show the loss window.
    /// </summary>
    void dead()
    {
        GamePlay_YouLoss(0);

    }

    /// <summary>
    /// The argument is ignored. This handler freezes time, while the Busted, Drown and GameOver
    /// handlers below leave time running. Each of them pauses the AudioSource that this object must
    /// carry.
    /// </summary>
    public void GamePlay_YouLoss(int i)
    {
        StopTimeScale("YouLosss");
        GamePlay.YouLoss.SetActive(true);
        this.gameObject.GetComponent<AudioSource>().Pause();
    }

    public void GamePlay_YouLoss_Busted(int i)
    {
        GamePlay.Busted.SetActive(true);
        this.gameObject.GetComponent<AudioSource>().Pause();
    }

    public void GamePlay_YouLoss_Drown(int i)
    {
        GamePlay.YouDrown.SetActive(true);
        this.gameObject.GetComponent<AudioSource>().Pause();
    }

    public void GamePlay_YouLoss_GameOver(int i)
    {
        GamePlay.GameOver.SetActive(true);
        this.gameObject.GetComponent<AudioSource>().Pause();
    }



    /// <summary>
    /// 1 loads build index 1 and 2 loads index 2. 3 shows a rewarded ad when one is available and
    /// then immediately loads the previous build index.
    /// </summary>
    public void GamePlay_lossinput(int i)
    {
        if (i == 1)
        {
            SceneManager.LoadScene(1);
        }
        else if (i == 2)
        {
            SceneManager.LoadScene(2);
        }
        else if (i == 3)
        {

            if (HZIncentivizedAd.IsAvailable())
            {
                HZIncentivizedAd.Show();
            }
            SceneManager.LoadScene(Application.loadedLevel -1);
        }
    }

    /// <summary>
    /// Closes the objective window and lets time run.
    /// </summary>
    public void Gameplay_Objective()
    {
        GamePlay.Objective.SetActive(false);
        ResumeTimeScale("Objective Window Close");
    }


    /// <summary>
    /// Gamplay Finished
    /// </summary>

    /// <summary>
    /// Chrachter Selection Start
    /// </summary>

    public void ChrachterSelection_Halmet(int k)
    {
        CanvasManagment.CurrentHalmet = k;

        for(int i = 0; i < ChrachterCustomize.Halmets.Length; i++)
        {
            if(i == k)
            {
                ChrachterCustomize.Halmets[i].Player.SetActive(true);
            }
            else
            {
                ChrachterCustomize.Halmets[i].Player.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same pattern as the helmet handler, applied to Weapons.
    /// </summary>
    public void ChrachterSelection_Weapon(int k)
    {
        CanvasManagment.CurrentWeapon = k;

        for (int i = 0; i < ChrachterCustomize.Weapons.Length; i++)
        {
            if (i == k)
            {
                ChrachterCustomize.Weapons[i].Player.SetActive(true);
            }
            else
            {
                ChrachterCustomize.Weapons[i].Player.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same pattern, applied to Shields.
    /// </summary>
    public void ChrachterSelection_Shield(int k)
    {
        CanvasManagment.CurrentShield = k;

        for (int i = 0; i < ChrachterCustomize.Shields.Length; i++)
        {
            if (i == k)
            {
                ChrachterCustomize.Shields[i].Player.SetActive(true);
            }
            else
            {
                ChrachterCustomize.Shields[i].Player.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the stored weapon and helmet when the customize scene starts; both indexes must lie
    /// inside their arrays. Shields are not activated here.
    /// </summary>
    private void CS_Start()
    {
        Debug.Log("My Halmet" + CurrentHalmet);
        ChrachterCustomize.Weapons[CurrentWeapon].Player.SetActive(true);
        ChrachterCustomize.Halmets[CurrentHalmet].Player.SetActive(true);
    }


    /// <summary>
    /// Chrachter Selection End
    /// </summary>
}
