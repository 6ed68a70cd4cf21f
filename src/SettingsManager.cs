/*
 * Backs the settings screen. Start sends analytics, prepares ads and has MenuController write the
 * Facebook, Google and Twitter status into three labels, and each status button asks
 * MenuController to change that service's status, passing the same label.
 */
using UnityEngine;

public class SettingsManager : MonoBehaviour {

	public string   backToMenuScene;
	public UILabel  fCheckLabel;
	public UILabel  gCheckLabel;
	public UILabel  tCheckLabel;

    // Use this for initialization
	void Start () {
		MenuController.instance.SendGAnalyse ();
		MenuController.instance.GetAllAdsPrepare ();
		MenuController.instance.CheckFacebookStatus (fCheckLabel);
		MenuController.instance.CheckGoogleStatus (gCheckLabel);
		MenuController.instance.CheckTwitterStatus (tCheckLabel);
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Loads backToMenuScene with the false flag, as the other menu screens do.
	/// </summary>
	public void BackToMenuBtn(){							                                    // load menu scene
		StartCoroutine(MenuController.instance.LoadNextMenuScene(backToMenuScene, false));
	}

	public void AchievmentsBtn(){
		MenuController.instance.OpenAchievmentsBoard ();
	}

	public void LeaderboardBtn(){
		MenuController.instance.OpenLeaderboardsBoard ();
	}

	public void ShareBtn(){
		MenuController.instance.ShareWithAllText ();
	}

	public void FacebookStatusBtn(){
		MenuController.instance.ChangeFacebookStatus (fCheckLabel);
	}

	public void GoogleStatusBtn(){
		MenuController.instance.ChangeGoogleStatus (gCheckLabel);
	}

	public void TwitterStatusBtn(){
		MenuController.instance.ChangeTwitterStatus (tCheckLabel);
	}
}
