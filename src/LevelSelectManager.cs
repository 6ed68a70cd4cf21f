/*
 * Sets up a level select screen for one world group. Start sends analytics, prepares ads through
 * MenuController and fills a star summary, and the buttons return to world select, share, or open
 * achievements and leaderboards.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour {

	public string    worldSelect;
	public UILabel   starCollected;
	public string    worldGroup; 

    // Use this for initialization
	void Start () {
		MenuController.instance.SendGAnalyse ();
		MenuController.instance.GetAllAdsPrepare ();
		// Both counts are scoped to worldGroup; with 12 earned of 45, the label reads "12
		// Collected Stars / 45 Available Stars".
		starCollected.text = MenuController.instance.CountAcquiredStars (worldGroup)        // show collected stars
			+ " Collected Stars / " + MenuController.instance.CountAvailableStars (worldGroup)  // show maximum amount stars
			+ " Available Stars";
	}
    /************************************************************************************
    BACK TO WORLDSELECT
    ************************************************************************************/
	public void BackToWorldSelect(){
		// Passes false, as the other menu screens do; only the in-level manager passes true.
		StartCoroutine(MenuController.instance.LoadNextMenuScene(worldSelect, false));
	}
    /************************************************************************************
    SHARE
    ************************************************************************************/
	public void FacebookShareBtn(){
		StartCoroutine(MenuController.instance.FacebookShareScreenshot ());
	}

	public void GoogleShareBtn(){
		MenuController.instance.OpenGooglePlus ();
	}

	public void TwitterShareBtn(){
		StartCoroutine(MenuController.instance.TwitterScreenshot ());
	}

	/// <summary>
	/// Unlike the Share buttons on several other screens, this one starts the screenshot share
	/// coroutine rather than ShareWithAllText.
	/// </summary>
	public void ShareBtn(){
		StartCoroutine(MenuController.instance.ShareScreenshot ());
	}
    /************************************************************************************
    SHOW ACHIEVMENTS, LEADERBOARDS
    ************************************************************************************/
	public void ShowAchievments(){
		MenuController.instance.OpenAchievmentsBoard ();
	}

	public void ShowLeaderboard(){
		MenuController.instance.OpenLeaderboardsBoard ();
	}
}
