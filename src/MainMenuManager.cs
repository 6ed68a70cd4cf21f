using UnityEngine;
using SA.Pattern;

public class MainMenuManager : MonoBehaviour {

	public string          startGameScene;					                    // all scenes names here
	public string          settingsScene;                                       // here set the scenes
	public string          shopScene;
	
	public string          knobXPlaystore;				                        // here all links
	public string          knobXAmazon;
	public string          angryCannonPlaystore;
	public string          supaFlyPlaystore;
	public string          supaFlyAmazon;
	public string          rocketJumpPlaystore;
	public string          blackjackAmazon;
	public string          catchCashAmazon;
	public string          playstorePortfolio;

	public GameObject      playstoreMoreGamesScreen;                            // here set all game objects
	public TweenAlpha      playstoreAnimation;
	public GameObject      amazonMoreGamesScreen;
	public TweenAlpha      amazonAnimation;
	public GameObject      creditsScreen;
	public float           scrollSpeed;
	public UIScrollView    creditsScrollView;
	public TweenAlpha      creditsTween;
	public TweenPosition   quitMessageScreen;

	private bool           isCredits;
   
    // Use this for initialization
	void Start () {
		MenuController.instance.SendGAnalyse ();
		MenuController.instance.GetAllAdsPrepare ();
	}
	

	void Update () {
		if (isCredits) {
			creditsScrollView.Scroll (Time.deltaTime * -scrollSpeed);
		}
	}

    /************************************************************************************
     RECOMMENDET GAMES
    ************************************************************************************/
	public void KnobXOpen(){
		#if UNITY_ANDROID
		if(UniRate.Instance.marketType == UniRateMarketType.GooglePlayStore){
			MenuController.instance.OpenWWWLinks(knobXPlaystore);
		}else if(UniRate.Instance.marketType == UniRateMarketType.AmazonAppstore){
			MenuController.instance.OpenWWWLinks(knobXAmazon);
		}
		#endif
	}

	public void SupaFlyOpen(){
		#if UNITY_ANDROID
		if(UniRate.Instance.marketType == UniRateMarketType.GooglePlayStore){
			MenuController.instance.OpenWWWLinks(supaFlyPlaystore);
		}else if(UniRate.Instance.marketType == UniRateMarketType.AmazonAppstore){
			MenuController.instance.OpenWWWLinks(supaFlyAmazon);
		}
		#endif
	}

	public void AngryCannonOpen(){
		MenuController.instance.OpenWWWLinks (angryCannonPlaystore);
	}

	public void RocketJumpOpen(){
		MenuController.instance.OpenWWWLinks(rocketJumpPlaystore);
	}

	public void BlackjackOpen(){
		MenuController.instance.OpenWWWLinks (blackjackAmazon);
	}

	public void CatchCashOpen(){
		MenuController.instance.OpenWWWLinks (catchCashAmazon);
	}
    /************************************************************************************
     SHARES
    ************************************************************************************/
	public void FacebookShareBtn(){
		StartCoroutine(MenuController.instance.FacebookShareScreenshot ());
	}

	public void GooglePlusBtn(){
		MenuController.instance.OpenGooglePlus ();
	}

	public void TwitterShareBtn(){
		if (!AndroidTwitterManager.Instance.IsAuthed) {
			AndroidTwitterManager.Instance.AuthenticateUser();
		} else {
			StartCoroutine (MenuController.instance.TwitterScreenshot ());
		}
	}

	public void ShareBtn(){
		MenuController.instance.ShareWithAllText ();
	}

	public void RateUsBtn(){
		MenuController.instance.OpenRateUsWindow ();
	}

	public void YoutubeBtn(){
		MenuController.instance.OpenYoutubeSite ();
	}

	public void WalkthroughVideos(){
		MenuController.instance.OpenWalkthroughVideos ();
	}

	public void StartCredits(){                                         // open credits screen
		MenuController.instance.StartCredits (creditsScreen, creditsTween);
		isCredits = true;
	}

	public void CloseCredits(){
		MenuController.instance.CloseCredits (creditsScreen, creditsTween, creditsScrollView);
		isCredits = false;
	}
    /************************************************************************************
     MORE GAMES & MORE APPS
    ************************************************************************************/
	public void MoreGamesChartboost()
	{
		MenuController.instance.OpenWWWLinks (playstorePortfolio);
	}

	public void OpenNorvolixGames()
	{
		MenuController.instance.OpenMoreAppsNorvolixGames (playstoreMoreGamesScreen, playstoreAnimation, amazonMoreGamesScreen, amazonAnimation);
	}

	public void CloseNorvolixGames(){
		MenuController.instance.CloseMoreAppsNorvolixGames (playstoreMoreGamesScreen, playstoreAnimation, amazonMoreGamesScreen, amazonAnimation);
	}
    /************************************************************************************
     LOAD SCENES
    ************************************************************************************/
	public void StartGame(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(startGameScene, false));
	}

	public void SettingsLoad(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(settingsScene, false));
	}

	public void ShopLoad(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(shopScene, false));
	}
    /***************************************************************************
    CLOSE GAME
    **************************************************************************/
    public void OpenQuitMessage(){
        MenuController.instance.OpenQuitScreen(quitMessageScreen);
	}

	public void ContinueGame(){
		MenuController.instance.DiscardCloseApp (quitMessageScreen);
	}

	public void QuitGame(){
		MenuController.instance.CloseApp ();
	}
}
