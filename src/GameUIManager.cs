/*
 * Runs the in-level interface: pause, help, cheat and message boards, the tutorial, the
 * rewarded-video coin bonus and moves to other scenes. Coins come from SIS.DBManager in Awake and
 * cheat counts from PlayerPrefs in Start, and both are changed here and passed back through
 * DBManager or MenuController.SetCheatsClicks. Player input and the level timer are shared with
 * other code through Click.turnOn and gameManager.isGameTimeRunning, which each board switches off
 * while open and on again when it closes. Closing work runs from NGUI tween onFinished handlers,
 * so several methods remove a handler before replaying its tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class GameUIManager : MonoBehaviour {

	public GameObject       pauseScreen;
	public GameObject       doubleBonusCheck;

	public GameObject       cheatOpenBtn;
	public GameObject       cheatCloseBtn;
	
	public UILabel          looseMessage;                       // win-loose message screen
	public UILabel          grinchAmount;                       // grinch amount
	public UILabel          gameTime;                           // gametime in level
	public UILabel          virtualMoney;                       // all money player has

	public UILabel          accountBalance;
	public UILabel          gameAccountBalance;
	public UILabel          videoBonusBtnLabel;
	public UILabel			videoBonusMessage;
	public UILabel			autoCompletedAmount;
	public UILabel			freezeRudolphAmount;
	public UILabel          helpObjectDesc;

	public UILabel          bonusBoardTitel;
	public UILabel          bonusBoardAmount;
	public UITexture        bonusBoardItemSprite;

	public UIButton         videoBonusBtn;
	public UIButton         autocompleteCheatBtn;
	public UIButton         freezeRudolphCheatBtn;	
    
	public string           worldSelectScene;
	public string           mainMenuScene;
    public string           shopScene;

	public TweenPosition    accountBalanceBoard;
	public TweenPosition    messageBoardAni;                // win-loose messageboard show animation
	public TweenPosition    cheatBoardAni;                  // animation for cheat section
	public TweenAlpha       blackUnderlay;                  
	public TweenAlpha       pauseBtn;
	public TweenAlpha       helpScreen;
	public TypewriterEffect helpScreenTextFX;       

	public bool             hasTutorial;
	public TweenAlpha       tutorialTitel;
	public GameObject[]     tutorialSteps;                  // all the tutorial title elements
	public GameObject       tutorialContainer;
	public string           tutorialSaveNumber;
	/// <summary>
	/// Set to 99 and stored when the tutorial ends. Start only checks that the key exists, so the
	/// stored number itself is not read.
	/// </summary>
	private int             tutorialShowCheck;
	/// <summary>
	/// Seconds each tutorial step stays visible. With 0.5-second gaps on both sides, each step
	/// takes tutStepTimer + 1 seconds.
	/// </summary>
	public float            tutStepTimer = 7f;

	[HideInInspector]						
	public int              myMoney;

	[HideInInspector]						
	public int              autocompleteClicks;
	[HideInInspector]						
	public int              freezeRudolphClicks;
	/// <summary>
	/// Doubled coin reward from a finished video. It stays 0 until ResultFinish runs, so
	/// CloseBonusMessageBoard adds nothing after a skipped or failed ad.
	/// </summary>
	private int             videoBonusMoney;

	private TweenPosition   pauseAni;
	/// <summary>
	/// Set when a video doubled the coins. NextLevel then skips its normal credit so the level's
	/// coins are not paid twice.
	/// </summary>
	private bool            isBonusUsed;
	private bool            isPaused;

	private GameManager     gameManager;

	void Awake(){
		// Awake runs before this component's Start, so myMoney is filled before Start writes it
		// into gameAccountBalance.
		myMoney = SIS.DBManager.GetFunds("coins");	                    // read all saved money at awake
	}
    // Use this for initialization
	void Start () {
		MenuController.instance.GetAllAdsPrepare ();
		MenuController.instance.CheckVideoBonus (videoBonusBtn, videoBonusBtnLabel);
		autocompleteClicks = PlayerPrefs.GetInt("autocomplete");
		freezeRudolphClicks = PlayerPrefs.GetInt("freezeRudolph");
		gameAccountBalance.text = myMoney.ToString () + " $";			// show money balance before a level start


		pauseAni = pauseScreen.GetComponent<TweenPosition> ();
		// Needs an object tagged GameManager in the scene; the cheats, pause and tutorial all go
		// through this reference.
		gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();


		// Runs after the PlayerPrefs reads above so labels and buttons show the stored counts.
		CheckCheatsAvaible ();                                      // check if cheat is avaible

		// Input is turned on here only when no tutorial will play; otherwise StartTutorial turns
		// it on when it ends.
		if (hasTutorial) {							                    // wenn tutorial is active
			if (!PlayerPrefs.HasKey("tutorial" + tutorialSaveNumber)) {	
				StartCoroutine (StartTutorial ());
			} else {
				tutorialContainer.SetActive (false);                	// deactivate tutorial indicatorboard
				Click.turnOn = true;
			}
		} else {
			Click.turnOn = true;
		}

	}

    /************************************************************************************
     GAMEOVER WIN-LOOSE MESSAGE BUTTONS
    ************************************************************************************/
    public void NextLevel(){
        // Example: 15 coins earned and no video used adds 15 to myMoney and the database. After a
        // finished video, the doubled 30 is paid in CloseBonusMessageBoard instead, so nothing is
        // added here.
        if (!isBonusUsed) {                                         // when bonus dont used
            myMoney         += gameManager.curCoins;                // restore all money
            SIS.DBManager.IncreaseFunds("coins", gameManager.curCoins);
            MenuController.instance.SetVirtualMoney(myMoney);	    // show money from db
        }
        // Runs whether or not the bonus was used; only the coin credit above depends on
        // isBonusUsed.
        MenuController.instance.GoNextGameLevel();
	}
   
	public void RestartLevel(){
		MenuController.instance.RestartGameLevels();
	}

    /************************************************************************************
     CHEAT MENU
    ************************************************************************************/
	private void CheckCheatsAvaible(){                                  // it shows if cheats avaible in actual lvl
		// Negative counts are clamped to 0 and stay 0 in the field, which is what the following
		// SetCheatsClicks call then passes on.
		if (autocompleteClicks <= 0) {									// when no cheats left
			autocompleteClicks = 0;
			autoCompletedAmount.text = autocompleteClicks.ToString ();	// show how many cheats left
			autocompleteCheatBtn.isEnabled = false;						// disable cheat
		} else if (autocompleteClicks>=0){
			autoCompletedAmount.text = autocompleteClicks.ToString ();
			autocompleteCheatBtn.isEnabled = true;
		}

		if (freezeRudolphClicks <= 0) {									
			freezeRudolphClicks = 0;
			freezeRudolphAmount.text = freezeRudolphClicks.ToString ();		
			freezeRudolphCheatBtn.isEnabled = false;					// when no more cheats, disable cheat buttons here!
		} else {
			freezeRudolphAmount.text = freezeRudolphClicks.ToString ();		
			freezeRudolphCheatBtn.isEnabled = true;
		}
	}

	public void AutocompletedCheatStart(){
		// Decrement first, then check. With 1 left, the count becomes 0 and the cheat runs. With 0
		// left, it becomes -1, nothing runs, and CheckCheatsAvaible resets it to 0 before it is
		// passed on.
		autocompleteClicks--;
		if (autocompleteClicks >= 0) {
			StartCoroutine (gameManager.AutoCompleteCheat ());
			RotatePlatform.isCheatingRotatePlatform = true;
			SunDigger.cheatACIson = true;
		}

		CheckCheatsAvaible ();
		MenuController.instance.SetCheatsClicks (autocompleteClicks, freezeRudolphClicks);	// saving the new count
        CloseCheatScreen();
	}

	public void FreezeRudolphCheatStart(){
		// Same decrement-then-check rule as the autocomplete cheat, so a tap at 0 leaves the count
		// at 0 and freezes nothing.
		freezeRudolphClicks--;
		if (freezeRudolphClicks >= 0) {
			gameManager.FreezeRudolphCheat ();
		}

		CheckCheatsAvaible ();
		MenuController.instance.SetCheatsClicks (autocompleteClicks, freezeRudolphClicks);	
        CloseCheatScreen();
	}

    /// <summary>
    /// Runs when the cheat board tween finishes. It swaps the open and close buttons and halts
    /// input and the level timer while cheats are shown.
    /// </summary>
    private void CheatOpenAction()
    {
        cheatOpenBtn.SetActive(false);
        cheatCloseBtn.SetActive(true);
        Click.turnOn = false;
        gameManager.isGameTimeRunning = false;
    }

	public void OpenCheatScreen(){
        // Removing before adding keeps at most one copy of CheatOpenAction registered however
        // often the board is opened.
        EventDelegate.Remove(cheatBoardAni.onFinished, CheatOpenAction);
		MenuController.instance.OpenAnimationBoard (cheatBoardAni);
        EventDelegate.Add(cheatBoardAni.onFinished, CheatOpenAction);
	}
 
    /// <summary>
    /// Reverse of CheatOpenAction, run after the board's closing tween, giving input and timer back
    /// to the level.
    /// </summary>
    private void CheatCloseAction()
    {
        cheatOpenBtn.SetActive(true);
        cheatCloseBtn.SetActive(false);
        Click.turnOn = true;
        gameManager.isGameTimeRunning = true;
    }

	public void CloseCheatScreen(){
        EventDelegate.Remove(cheatBoardAni.onFinished, CheatCloseAction);
		MenuController.instance.CloseAnimationBoard (cheatBoardAni);
        EventDelegate.Add(cheatBoardAni.onFinished, CheatCloseAction);
	}

    /************************************************************************************
     PAUSE MENU
    ************************************************************************************/
    public void PauseOn(){
        // PauseOff leaves PauseCloseAction attached to pauseAni. Without removing it here, the
        // forward tween finishing would hide the pause screen just opened and restart the timer.
        EventDelegate.Remove(pauseAni.onFinished, PauseCloseAction);
		Click.turnOn = false;
		pauseScreen.SetActive (true);
		blackUnderlay.PlayForward ();
		pauseAni.PlayForward ();
		pauseBtn.PlayForward ();

		isPaused = true;
		gameManager.isGameTimeRunning = false;
	}

    /// <summary>
    /// Runs once the pause panel's reverse tween ends, so the panel is hidden and time resumes only
    /// after it has slid out.
    /// </summary>
    private void PauseCloseAction()
    {
        pauseScreen.SetActive(false);	
        pauseBtn.PlayReverse();
        gameManager.isGameTimeRunning = true;
    }

	public void PauseOff(){ 
		Click.turnOn = true;
		blackUnderlay.PlayReverse ();
		pauseAni.PlayReverse();
		EventDelegate.Add(pauseAni.onFinished, PauseCloseAction);
		isPaused = false;
	}

	/// <summary>
	/// From play, the help screen dims the field and stops time as a pause would. From the pause
	/// menu, it only hides the pause screen behind it.
	/// </summary>
	public void OpenHelpScreen(){
		if (!isPaused) {
            EventDelegate.Remove(pauseAni.onFinished, PauseCloseAction);
			Click.turnOn = false;
			blackUnderlay.PlayForward ();
			pauseBtn.PlayForward ();
			helpScreen.gameObject.SetActive (true);
			helpScreen.PlayForward ();
			gameManager.isGameTimeRunning = false;
		} else {
			helpScreen.gameObject.SetActive (true);
			helpScreen.PlayForward ();
			pauseScreen.SetActive (false);
		}
	}

	public void SantaHelpBtn(){
		helpScreenTextFX.enabled = true;
		// The typewriter calls HelpFXAction when it finishes typing, which completes it and
		// disables it until the next help button.
		EventDelegate.Add (helpScreenTextFX.onFinished, HelpFXAction);
		helpObjectDesc.text = "The Santa is the clickable. Touch on to save Santa and remove from the Field. Becareful dont remove all Santas from Field or you loose the Game!";

	}

	public void GrinchHelpBtn(){
		helpScreenTextFX.enabled = true;
		EventDelegate.Add (helpScreenTextFX.onFinished, HelpFXAction);
		helpObjectDesc.text = "The Grinch is the Guy you must remove from the Gamefield. Remove all Grinches to win a Level. Get 3 Stars for under 10 sec, get 2 Stars for under 20 sec and 1 Star for all over 20 sec completing Time.";

	}

	public void RudolphHelpBtn(){
		helpScreenTextFX.enabled = true;
		EventDelegate.Add (helpScreenTextFX.onFinished, HelpFXAction);
		helpObjectDesc.text = "Keep Rudolph always on the Field, if you loose one Rudolph the Game marked as Loosed! Ever keep in Mind. No Rudolph no Christmas!";
	}

	public void CheatHelpBtn(){
		helpScreenTextFX.enabled = true;
		EventDelegate.Add (helpScreenTextFX.onFinished, HelpFXAction);
		helpObjectDesc.text = "2 kind of Cheats you can use! First from Top is the Autocomplete click it on begin of every Level and lean back. No guarantee for 3 Star complete! Second Cheat freeze Rudolph and make a Ghost of him! Every Cheat avaible for the active Level after activation!!";
	}

	/// <summary>
	/// Closing help always leaves the pause screen showing. From play, isPaused becomes true and
	/// the pause panel slides in, so the level stays stopped until PauseOff.
	/// </summary>
	public void CloseHelpScreen(){
		if (!isPaused) {
			isPaused = true;
			pauseScreen.SetActive (true);
			pauseAni.PlayForward ();
			helpScreen.PlayReverse ();	
			helpScreen.ResetToBeginning ();
			helpScreen.gameObject.SetActive (false);
		} else {
			helpScreen.PlayReverse ();
			pauseScreen.SetActive (true);
			helpScreen.ResetToBeginning ();
			helpScreen.gameObject.SetActive (false);
		}
	}

	private void HelpFXAction(){
		helpScreenTextFX.Finish ();
		helpScreenTextFX.enabled = false;
	}

	public void LoadWorldSelect(){                                              // load world select!
		StartCoroutine(MenuController.instance.LoadNextMenuScene(worldSelectScene, true));
	}

	public void LoadHomeScene(){                                                // load homescene
		StartCoroutine(MenuController.instance.LoadNextMenuScene(mainMenuScene, true));
	}

	public void LoadShopScene(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(shopScene, true));
	}

	public void AchievmentsListOpen(){
		MenuController.instance.OpenAchievmentsBoard ();
	}

	public void WorldLeaderboardOpen(){
		MenuController.instance.OpenLeaderboardsBoard ();
	}

    public void AccountBalanceOpen(){
        MenuController.instance.OpenAnimationBoard(accountBalanceBoard);
    }

	public void FacebookShare(){                                                // share fb
		StartCoroutine(MenuController.instance.FacebookShareScreenshot ());
	}

	public void TwitterShare(){                                                 // share twitter
		StartCoroutine(MenuController.instance.TwitterScreenshot ());
	}

	public void GoogleShare(){
		MenuController.instance.OpenGooglePlus();
	}

	public void Share(){
		MenuController.instance.ShareWithAllText ();
	}

	public void LikeUs(){
		MenuController.instance.OpenRateUsWindow ();
	}

	public void CloseBonusMessageBoard(){										// close bonus board and restore money
		// videoBonusMoney is the doubled amount from ResultFinish, e.g. 15 level coins give 30.
		// With no finished video it is 0 and money is unchanged.
		myMoney += videoBonusMoney;												// when win with video, restore 2x money

		SIS.DBManager.IncreaseFunds("coins", videoBonusMoney);							
		MenuController.instance.SetVirtualMoney(myMoney);
		MenuController.instance.CloseAnimationBoard(messageBoardAni);			// close messageboard after bonus
	}

	public void ShowBonusVideo(){
		ShowRewardedAd();
	}

	private void ShowRewardedAd() {												// call unity ads interface
		string zone = "rewardedVideoZone";

		if (string.IsNullOrEmpty(zone)) {
			zone = null;
		}

		ShowOptions options = new ShowOptions();
		// HandleShowResult receives the ad's outcome, and the coin doubling happens only on its
		// Finished branch.
		options.resultCallback = HandleShowResult;

		Advertisement.Show(zone, options);
	}

	private void HandleShowResult(ShowResult result) {
		switch (result) {
		case ShowResult.Finished:
			StartCoroutine (ResultFinish ());
			Debug.Log ("The ad was successfully shown.");
			break;
		case ShowResult.Skipped:
			StartCoroutine (ResultSkipped ());
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			StartCoroutine (ResultFailed ());
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
	}

	private IEnumerator StartTutorial(){										// show tutorial title and hints once!
		gameManager.isGameTimeRunning = false;                                  // stop all actions in game
		Click.turnOn = false;

		tutorialShowCheck = 99;

		// Each step shows after 0.5 s, stays tutStepTimer seconds, and hides 0.5 s before the
		// next. With the default 7 s and three steps that is 24 s, plus 1 s before play resumes.
		for (int i = 0; i < tutorialSteps.Length; i++) {						// all tuts turn first on and wait for finish one after other
			yield return new WaitForSeconds (0.5f);								
			tutorialSteps [i].SetActive (true);
			yield return new WaitForSeconds (tutStepTimer);						// wait until set false (individual)
			tutorialSteps [i].SetActive (false);
			yield return new WaitForSeconds (0.5f);
		}

		yield return new WaitForSeconds (1f);									// after all tutia close
		tutorialTitel.PlayForward ();											// start close animation for hole tutorial indicatorboard
		gameManager.isGameTimeRunning = true;                                   // start all game actions again
		Click.turnOn = true;

		// Written only after every step has run, so leaving the level mid-tutorial shows it again
		// next time.
		PlayerPrefs.SetInt ("tutorial" + tutorialSaveNumber, tutorialShowCheck);// save: never shown tutorial again!

		StopCoroutine (StartTutorial ());
	}



	/************************************************************************************
    ADS RETURN RESULTS MESSAGE
    ************************************************************************************/
    private IEnumerator ResultFinish()											// open bonus board if ads vide finished  
	{
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		// Set before the waits, so a NextLevel press meanwhile already skips the single payout.
		isBonusUsed = true;
		// Doubles this level's coins, e.g. 15 becomes 30. The amount is credited only when the
		// board is closed through CloseBonusMessageBoard.
		videoBonusMoney = gameManager.curCoins;                                 // set x2 money!
		videoBonusMoney     *= 2;
		videoBonusBtn.isEnabled = false;
		videoBonusBtnLabel.text = "Not Available";
		yield return new WaitForSeconds (0.5f);
		videoBonusMessage.text = "Success!! Your Coins are added!";	
		videoBonusMessage.color = Color.green;

		yield return new WaitForSeconds (0.5f);

		// Shows the doubled amount on the result board and turns on the double-bonus mark.
		virtualMoney.text = videoBonusMoney.ToString();
		
		doubleBonusCheck.SetActive (true);

		StopCoroutine (ResultFinish ());
	}

	/// <summary>
	/// Skipped and failed results still disable the video button, so this level offers one ad
	/// attempt, but they give no coins.
	/// </summary>
	private IEnumerator ResultSkipped()											// is ads video skipped
	{
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		videoBonusBtn.isEnabled = false;
		videoBonusBtnLabel.text = "Not Available";
		yield return new WaitForSeconds (0.5f);
		videoBonusMessage.text = "Failed. Do not Skip the Video!";
		videoBonusMessage.color = Color.red;
	}

	private IEnumerator ResultFailed(){
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		videoBonusBtn.isEnabled = false;
		videoBonusBtnLabel.text = "Not Available";
		yield return new WaitForSeconds (0.5f);
		videoBonusMessage.text = "Error. Something goes wrong!";
		videoBonusMessage.color = Color.red;
	}
}
