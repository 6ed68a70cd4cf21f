/*
 * Drives a screen shown after a world is completed: buttons load the next world or the main menu,
 * share through MenuController, and grant cheat bonuses. The two cheat counts are read from
 * PlayerPrefs in Start and kept in fields, and either bonus path raises one count and hands both
 * to MenuController.SetCheatsClicks. A gift tap adds one autocomplete cheat. A rewarded Unity Ads
 * video adds two freeze cheats, but only when the ad reports Finished. Every bonus path opens the
 * shared message board and disables its own button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class CongratulationsManager : MonoBehaviour {

	public GameObject    giftBonusFX;
	public string        nextWorld;
	public string        mainMenu;
	public UIButton      giftBonusBtn;
	public UIButton      videoBonusBtn;
	public UILabel       giftBonusLabel;
	public UILabel       videoBonusBtnLabel;
	public UILabel       bonusMessage;
	public TweenPosition messageBoardAni;

	/// <summary>
	/// Local copies of the stored cheat counts. Both are passed on every SetCheatsClicks call, so
	/// the one not being raised keeps the value read in Start.
	/// </summary>
	private int          autocompleteClicks;
	private int          freezeRudolphClicks;

    // Use this for initialization
	void Start () {
		MenuController.instance.GetAllAdsPrepare ();
		MenuController.instance.CheckVideoBonus (videoBonusBtn, videoBonusBtnLabel);
		// GetInt returns 0 when the key has never been written, so a new player starts with no
		// cheats.
		autocompleteClicks = PlayerPrefs.GetInt ("autocomplete");
		freezeRudolphClicks = PlayerPrefs.GetInt ("freezeRudolph");
	}

    /************************************************************************************
     LOAD LEVELS
    ************************************************************************************/
	public void LoadNextWorld(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(nextWorld, false));
	}

	public void LoadMainMenu(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(mainMenu, false));
	}

    /************************************************************************************
     SHARE
    ************************************************************************************/
	public void FacebookShare(){                                                // share fb
		StartCoroutine(MenuController.instance.FacebookShareScreenshot ());
	}

	public void TwitterShare(){                                                 // share twitter
		StartCoroutine(MenuController.instance.TwitterScreenshot ());
	}

	public void Share(){
		MenuController.instance.ShareWithAllText ();
	}

    /************************************************************************************
     BONUS
    ************************************************************************************/

	public void CloseBonusMessageBoard(){
		MenuController.instance.CloseAnimationBoard (messageBoardAni);
	}

	public void GetGiftBonusCheat(){
		StartCoroutine (GiftBonusCheat ());
	}

	/// <summary>
	/// Disabling the button before the first wait stops a second tap from starting another grant
	/// while this runs. The count rises only after 1.5 seconds, e.g. 3 stored becomes 4.
	/// </summary>
	private IEnumerator GiftBonusCheat(){                                       // show msg and give 1 autocompletecheat extra
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		giftBonusBtn.isEnabled = false;
		giftBonusLabel.text = "You have succesful earned your Bonus!";
		giftBonusFX.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		bonusMessage.text = "Success!! Your Autocompleted Cheat was added!";
		bonusMessage.color = Color.green;
		yield return new WaitForSeconds (1.0f);
		autocompleteClicks++;
		MenuController.instance.SetCheatsClicks (autocompleteClicks, freezeRudolphClicks);
		StopCoroutine (GiftBonusCheat ());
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
		// Unity Ads calls HandleShowResult with the outcome of the ad, and the reward is decided
		// there, not here.
		options.resultCallback = HandleShowResult;

		Advertisement.Show(zone, options);
	}

	/// <summary>
	/// Maps each of the three ShowResult values to a coroutine. All three disable the video button,
	/// and nothing here turns it back on, so it cannot be used again on this screen.
	/// </summary>
	private void HandleShowResult(ShowResult result) {
		switch (result)
		{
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

	private IEnumerator ResultFinish()											// give 2 freeze cheats to player
	{
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		videoBonusBtn.isEnabled = false;
		videoBonusBtnLabel.text = "Not Available";
		yield return new WaitForSeconds (0.5f);
		bonusMessage.text = "Success!! 2 Rudolph Ghost Cheats was added!";
		bonusMessage.color = Color.green;
		yield return new WaitForSeconds (0.5f);
		// Skipped or failed ads never reach this line; only a Finished result adds two, e.g. 1
		// stored becomes 3.
		freezeRudolphClicks += 2;
		MenuController.instance.SetCheatsClicks (autocompleteClicks, freezeRudolphClicks);
		StopCoroutine (ResultFinish ());
	}

	private IEnumerator ResultSkipped()
	{
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		videoBonusBtn.isEnabled = false;
		videoBonusBtnLabel.text = "Not Available";
		yield return new WaitForSeconds (0.5f);
		bonusMessage.text = "Failed. Do not Skip the Video!";
		bonusMessage.color = Color.red;
	}

	private IEnumerator ResultFailed(){
		MenuController.instance.OpenAnimationBoard (messageBoardAni);
		videoBonusBtn.isEnabled = false;
		videoBonusBtnLabel.text = "Not Available";
		yield return new WaitForSeconds (0.5f);
		bonusMessage.text = "Error. Something goes wrong!";
		bonusMessage.color = Color.red;
	}
}
