using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;
using Prime31;
using MadLevelManager;

/// <summary>
/// Kept across all scenes: scene changes with interstitials, boards, links, shares, sign-in states,
/// saved power-ups and money, and the star counts of a world.
/// </summary>
public class MenuController : MonoBehaviour {

	public static MenuController instance;

	public string           shareText = "Remove the Grinches, keep Santa and Rudolph!";
	public string           googlePlusUrl;
	public string           youtubeUrl;
	public string           walkthroughUrl;
	public string           rateUsUrl;
	public string           interstitialUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	void Awake(){
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

    /************************************************************************************
     ADS & SCENES
    ************************************************************************************/
	public void GetAllAdsPrepare(){
		AdMobAndroid.requestInterstitial(interstitialUnitId);
	}

	public IEnumerator LoadNextMenuScene(string scene, bool showInterstitial){
		if (showInterstitial) {
			AdMobAndroid.displayInterstitial();
		}
		yield return null;
		SceneManager.LoadScene(scene);
	}

	public void CheckVideoBonus(UIButton videoBonusBtn, UILabel videoBonusBtnLabel){
		videoBonusBtn.isEnabled = Advertisement.IsReady("rewardedVideoZone");
		if (!videoBonusBtn.isEnabled) {
			videoBonusBtnLabel.text = "Not Available";
		}
	}

	public void GoNextGameLevel(){
		if (MadLevel.HasNext(MadLevel.Type.Level)) {
			MadLevel.LoadNext(MadLevel.Type.Level);
		} else {
			MadLevel.LoadLevelByName("Congratulation");
		}
	}

	public void RestartGameLevels(){
		MadLevel.ReloadCurrent();
	}

    /************************************************************************************
     BOARDS & SCREENS
    ************************************************************************************/
	public void OpenAnimationBoard(TweenPosition board){
		board.PlayForward();
	}

	public void CloseAnimationBoard(TweenPosition board){
		board.PlayReverse();
	}

	public void OpenQuitScreen(TweenPosition quitBoard){
		quitBoard.PlayForward();
	}

	public void DiscardCloseApp(TweenPosition quitBoard){
		quitBoard.PlayReverse();
	}

	public void CloseApp(){
		Application.Quit();
	}

	public void StartCredits(GameObject creditsScreen, TweenAlpha creditsTween){
		creditsScreen.SetActive(true);
		creditsTween.PlayForward();
	}

	public void CloseCredits(GameObject creditsScreen, TweenAlpha creditsTween, UIScrollView creditsScrollView){
		creditsTween.PlayReverse();
		creditsScrollView.ResetPosition();
		creditsScreen.SetActive(false);
	}

	public void OpenMoreAppsNorvolixGames(GameObject playstoreScreen, TweenAlpha playstoreTween, GameObject amazonScreen, TweenAlpha amazonTween){
		if (UniRate.Instance.marketType == UniRateMarketType.AmazonAppstore) {
			amazonScreen.SetActive(true);
			amazonTween.PlayForward();
		} else {
			playstoreScreen.SetActive(true);
			playstoreTween.PlayForward();
		}
	}

	public void CloseMoreAppsNorvolixGames(GameObject playstoreScreen, TweenAlpha playstoreTween, GameObject amazonScreen, TweenAlpha amazonTween){
		playstoreTween.PlayReverse();
		amazonTween.PlayReverse();
		playstoreScreen.SetActive(false);
		amazonScreen.SetActive(false);
	}

    /************************************************************************************
     LINKS
    ************************************************************************************/
	public void OpenWWWLinks(string url){
		Application.OpenURL(url);
	}

	public void OpenGooglePlus(){
		OpenWWWLinks(googlePlusUrl);
	}

	public void OpenYoutubeSite(){
		OpenWWWLinks(youtubeUrl);
	}

	public void OpenWalkthroughVideos(){
		OpenWWWLinks(walkthroughUrl);
	}

	public void OpenRateUsWindow(){
		OpenWWWLinks(rateUsUrl);
	}

    /************************************************************************************
     SAVES & ANALYTICS
    ************************************************************************************/
	public void SetCheatsClicks(int autocomplete, int freezeRudolph){
		PlayerPrefs.SetInt("autocomplete", autocomplete);
		PlayerPrefs.SetInt("freezeRudolph", freezeRudolph);
	}

	public void SetVirtualMoney(int money){
		PlayerPrefs.SetInt("virtualMoney", money);
	}

	public void SendGAnalyse(){
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen(SceneManager.GetActiveScene().name);
		}
	}

	public void DeleteSavedGames(){
		MadLevelProfile.Reset();
	}

	// 3, 2 or 1 for the best star a level earned (GameManager.EarnStar), summed over the world's levels.
	public int CountAcquiredStars(string worldGroup){
		int stars = 0;
		foreach (string level in MadLevel.GetAllLevelNames(MadLevel.Type.Level, worldGroup)) {
			if (MadLevelProfile.GetLevelBoolean(level, "star_3")) {
				stars += 3;
			} else if (MadLevelProfile.GetLevelBoolean(level, "star_2")) {
				stars += 2;
			} else if (MadLevelProfile.GetLevelBoolean(level, "star_1")) {
				stars += 1;
			}
		}
		return stars;
	}

	public int CountAvailableStars(string worldGroup){
		return MadLevel.GetAllLevelNames(MadLevel.Type.Level, worldGroup).Length * 3;
	}

    /************************************************************************************
     SHARES & PLAY SERVICES
    ************************************************************************************/
	public IEnumerator FacebookShareScreenshot(){
		yield return new WaitForEndOfFrame();
		AndroidSocialGate.StartShareIntent("Share", shareText, ScreenCapture.CaptureScreenshotAsTexture(), "facebook.katana");
	}

	public IEnumerator TwitterScreenshot(){
		if (!AndroidTwitterManager.Instance.IsAuthed) {
			AndroidTwitterManager.Instance.AuthenticateUser();
			yield break;
		}
		yield return new WaitForEndOfFrame();
		AndroidTwitterManager.Instance.Post(shareText, ScreenCapture.CaptureScreenshotAsTexture());
	}

	public IEnumerator ShareScreenshot(){
		yield return new WaitForEndOfFrame();
		AndroidSocialGate.StartShareIntent("Share", shareText, ScreenCapture.CaptureScreenshotAsTexture());
	}

	public void ShareWithAllText(){
		AndroidSocialGate.StartShareIntent("Share", shareText);
	}

	public void OpenAchievmentsBoard(){
		GooglePlayManager.Instance.ShowAchievementsUI();
	}

	public void OpenLeaderboardsBoard(){
		GooglePlayManager.Instance.ShowLeaderBoardsUI();
	}

    /************************************************************************************
     SIGN-IN STATES
    ************************************************************************************/
	private void ShowStatus(UILabel label, bool connected){
		label.text = connected ? "Connected" : "Not connected";
	}

	public void CheckFacebookStatus(UILabel label){
		ShowStatus(label, SPFacebook.Instance.IsLoggedIn);
	}

	public void CheckGoogleStatus(UILabel label){
		ShowStatus(label, GooglePlayConnection.Instance.IsConnected);
	}

	public void CheckTwitterStatus(UILabel label){
		ShowStatus(label, AndroidTwitterManager.Instance.IsAuthed);
	}

	public void ChangeFacebookStatus(UILabel label){
		if (SPFacebook.Instance.IsLoggedIn) {
			SPFacebook.Instance.Logout();
		} else {
			SPFacebook.Instance.Login();
		}
		CheckFacebookStatus(label);
	}

	public void ChangeGoogleStatus(UILabel label){
		if (GooglePlayConnection.Instance.IsConnected) {
			GooglePlayConnection.Instance.Disconnect();
		} else {
			GooglePlayConnection.Instance.Connect();
		}
		CheckGoogleStatus(label);
	}

	public void ChangeTwitterStatus(UILabel label){
		if (AndroidTwitterManager.Instance.IsAuthed) {
			AndroidTwitterManager.Instance.LogOut();
		} else {
			AndroidTwitterManager.Instance.AuthenticateUser();
		}
		CheckTwitterStatus(label);
	}
}
