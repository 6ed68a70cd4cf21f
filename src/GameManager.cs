using UnityEngine;
using System.Collections;
using Prime31;

public class GameManager : MonoBehaviour {
	
	[Header("Nenne diese Variable immer World + Jahreszahl vom Level")]
	public string worldName;
	
	[Header ("Hier wird der Lösungsweg eingefügt.")]
	[Header("Von 1 - zum letzten benötigten")]	
	public BestWayToPlay[] autoCompleted;

	[Header("Alle Rudolphs vom Level hier rein.")]
	public GameObject[] rudolphs; 
	
	private float gameTime;
	
	[Range (0.05f, 0.5f)]
	[Space(10)]
	public float autoCompleteStartPause = 0.25f;	
	
	private bool isScoreboardRunning; // Messageboard for remaining Grinchs
	private bool isBonusBoardRunning; // Messageboard for Bonus
	private bool isGameMoneyBoardRunning; // Messageboard for Gamemoney
	
	[HideInInspector]
	public int curCoins; //for coins as reward
	
	[Space(10)]
	public GameObject winScreen;
	public GameObject looseScreen;
	
	public GameObject star_1; //Star 1 Punkt
	public GameObject star_2; //Star 2 Punkt
	public GameObject star_3; //Star 3 Punkt

	//der Scoreboard Block für Anzeige der verbleibenden Grinches
	public Transform scoreBoard;
	
	private TweenPosition scoreBoardAni;

	//der Bonusboard Block für Anzeige von Level Abschluss durch Freezen von Rudolphs
	public Transform bonusBoard;
	
	private TweenPosition bonusBoardAni;
	
	//um die Anzeige des totalen Amounts anzuzeigen.
	public Transform gameCoinAmountBoard;
	
	private TweenPosition totalCoinAmountAni;
	
	//Ani Transform für social Board
	public Transform socialBoard;
	public Transform playserviceBoard;
	
	private TweenPosition socialBoardAni;
	private TweenPosition playserviceBoardAni;
	private TweenPosition winBoardAni;
	private TweenPosition looseBoardAni;
	
	[HideInInspector]
	public int grinch = 1;
	
	[HideInInspector]
	public int santasAchievmenz = 0;
	[HideInInspector]
	public int grinchAchievments = 0;
	
	[HideInInspector]
	public bool isGameTimeRunning;
	
	public static int santas;

	public Texture moneyBonusSprite; // Sprite für Moneybonus

	private GameUIManager uiManager;  //Manager für UI 
	
	[Header("Haken um ein Banner anzuzeigen.")]
	[Header("Hier den WerbeBanner einstellen!!")]
	public bool bannerAnzeigen = true;
	[Header ("Bestimme die Position des Banners")]
	public BannerPlatzieren bannerPlatzieren;

	//Abfuck um spielbar zu bleiben;
	// als letzte Variable holen um alle Variablen zu setzen
	private int maxSantaInScene;
	
	//Leaderboard Name
	private string leaderBoardName = "KTG Best Players";
	
	//--------------------------------------------------------
	
	void Awake(){
		// Counts are taken once in Awake, before any Start, so every later decrement works from
		// the scene's initial population; objects spawned later are not counted.
		grinch = GameObject.FindGameObjectsWithTag("bad").Length;
		// Static, so the value survives scene loads and is shared by every GameManager; Awake
		// overwrites it for each level.
		santas = GameObject.FindGameObjectsWithTag("blue").Length;
		// Fixed baseline: Update compares the static santas against this, so it must be read here
		// and never decremented.
		maxSantaInScene = GameObject.FindGameObjectsWithTag("blue").Length;
	}
	
	// Use this for initialization
	void Start () {
		// A paused or slowed previous scene can leave timeScale near zero; without this reset the
		// level would start frozen.
		if(Time.timeScale <= 0.1f){
			Time.timeScale = 1;
		}
		MenuController.instance.SendGAnalyse();//Analytics START
		santasAchievmenz = PlayerPrefs.GetInt("santaachiv");
		grinchAchievments = PlayerPrefs.GetInt("grinchachiv");
		uiManager = GameObject.FindGameObjectWithTag("GUIManager").GetComponent<GameUIManager>();
		
		//Scores und Message Boxen werden hier eingefacht
		scoreBoardAni = scoreBoard.GetComponent<TweenPosition>();
		bonusBoardAni = bonusBoard.GetComponent<TweenPosition>();
		totalCoinAmountAni = gameCoinAmountBoard.GetComponent<TweenPosition>();
		socialBoardAni = socialBoard.GetComponent<TweenPosition>();
		playserviceBoardAni = playserviceBoard.GetComponent<TweenPosition>();
		
		//WinBoards
		winBoardAni = winScreen.GetComponent<TweenPosition>();
		looseBoardAni = looseScreen.GetComponent<TweenPosition>();
				
		//--------------------
		//Aufbau des Banners
		//--------------------
		if(bannerAnzeigen){//Haken ist gesetzt 
			//Banner wird geladen und angezeigt
			//Kostenloses Banner //Obenlinks
			if(bannerPlatzieren.topLeft){
				// Each enabled placement flag creates its own banner, so several flags set at once
				// create several banners.
				AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.phone, AdMobAdPlacement.TopLeft);		
			}
			//Kostenloses Banner //Obenmittig
			if(bannerPlatzieren.topCenter){
				AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.phone, AdMobAdPlacement.TopCenter); 
			}
			//Kostenloses Banner //Obenrechts
			if(bannerPlatzieren.topRight){
				AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.phone, AdMobAdPlacement.TopRight);
			}
		}
		
		//setzen der vorhanden Anzahl des Grinchs
		uiManager.grinchAmount.text = grinch.ToString().PadLeft(4,'0');		
		
		//Grinch Message Board wird hier angezeigt.
		StartCoroutine(ScoreboardAnimation());
		StartCoroutine(MoneyAmountBoardAnimation());
		// The timer starts only after setup; gameTime feeds the star thresholds in GetStars.
		isGameTimeRunning = true;
		GetAllRudolphs();
	}
	
	void Update () {
		if(isGameTimeRunning)
		{
			gameTime += Time.deltaTime;
		}
		
		//Checken ob Cheats verwendet werden können!!
		if(GameManager.santas < maxSantaInScene)
		{//true
			uiManager.autocompleteCheatBtn.isEnabled = false; // der AutocompleteCheat wird gesperrt!!
			uiManager.freezeRudolphCheatBtn.isEnabled = false; // der freezeRudolph wird gesperrt!!
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			uiManager.PauseOn(); // Die Pause wird aufgerufen
		}
	}
	
	/// <summary>
	/// One trigger handles every tagged object that falls into it; a single collision can match
	/// several of the checks below.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D collider)
	{
		//Hier wird abgefragt ob ein Grinch ein gutes Child gefangen hat.
		//Dann ziehe ich ihm einen grinch ab und spreche ihn von seiner Schuld frei.
		if(collider.gameObject.tag == "bad")
		{	
			// Guards against stacking a second scoreboard coroutine while one is still sliding in
			// or out.
			if(!isScoreboardRunning){
				StartCoroutine(ScoreboardAnimation());
			}
			// The check passes at zero, so a "bad" object arriving after the count hit zero takes
			// it to -1.
			if(grinch >= 0){
				grinch -=1;
				uiManager.grinchAmount.text = grinch.ToString().PadLeft(4,'0');

				SoundManager.PlaySFX("laugh");//HA HA HA Sound
				//Counter dieser Session Achievement für den Grinch um eins erhöhen.
				grinchAchievments +=1;
				CheckAndSaveAchievments();
			}
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "blue")
		{
			santas -= 1;
			// The loss fires on every santa removal at or below zero, not just the first.
			if(santas <= 0){
				LooseWithSantas();				
			}
			Destroy(collider.gameObject);
		}
		
		//Level wird gewonnen
		if(collider.gameObject.tag == "bad" && grinch == 0 && !looseScreen.activeInHierarchy)
		{
			grinch = 0;
			uiManager.grinchAmount.text = grinch.ToString().PadLeft(4,'0');
			Winning();
			
			// The object was already queued for destruction above; destroying it again in the same
			// frame has no further effect.
			Destroy(collider.gameObject);
		}
		
		//Level wird verloren weil ein Rudolph getroffen wurde.
		if(collider.gameObject.tag == "good")
		{
			Loosing();
			Destroy(collider.gameObject);
		}
		
		//Case für Physik Lvl 9
		//Block als Trigger, der eine neue Aktion auslöst.
		if(collider.gameObject.tag == "CandyCaneGift")
		{
			//Action muss gestartet werden wenn das Geschenk getroffen wird.
			CandyCaneAction candyCaneAction = GameObject.Find("CandyCane_Action").GetComponent<CandyCaneAction>();
			candyCaneAction.SendMessage("StartCandyCaneAction", SendMessageOptions.DontRequireReceiver);
			Destroy(collider.gameObject);
		}
		
		//Case für Physik Lvl 16
		if(collider.gameObject.tag == "SantaSledAction")
		{
			Destroy(collider.gameObject);
		}

		//Block als Trigger, der eine neue Aktion auslöst.
		// wenn dieser aktiviert wird, bricht die Schneekugel und der Schneemann bleibt allein stehen
		// mit eigener physik.
		if(collider.gameObject.tag == "ChristmasStar")
		{
			SnowmanExplodeAction snowmanAction = GameObject.FindGameObjectWithTag("SnowmanAction").GetComponent<SnowmanExplodeAction>();
			snowmanAction.StartSnowmanAction();
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "snowmen")
		{		
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "snowmenRedHat")
		{		
			Destroy(collider.gameObject);
		}
		if(collider.gameObject.tag == "SunDigger")
		{
			Destroy(collider.gameObject);
		}
		
		if(collider.gameObject.tag == "MoneyBonus"){
			StartCoroutine(MoneyAmountBoardAnimation());
			MoneyBonus moneyBonus = collider.gameObject.GetComponent<MoneyBonus>();
			uiManager.myMoney += moneyBonus.money;
			// Einstieg zur Datenbank
			SIS.DBManager.IncreaseFunds("coins", moneyBonus.money);
			uiManager.gameAccountBalance.text = uiManager.myMoney.ToString()  + " $";
						
			MenuController.instance.SetVirtualMoney(uiManager.myMoney);

			uiManager.bonusBoardTitel.text = "Money Bonus";
			uiManager.bonusBoardAmount.text = moneyBonus.money.ToString() + "$";
			uiManager.bonusBoardItemSprite.mainTexture = moneyBonusSprite; // GiftSprite einfügen.

			
			StartCoroutine(BonusboardAnimation());
			// Destruction is delayed one second, leaving the object in the scene while the bonus
			// board starts.
			Destroy(collider.gameObject, 1f);
		}
	}
	
	private void EarnStar(string name){
		MadLevelManager.MadLevelProfile.SetLevelBoolean( MadLevelManager.MadLevel.currentLevelName, name, true );
	}
	
	private void MarkLevelCompleted(){
		MadLevelManager.MadLevelProfile.SetCompleted( MadLevelManager.MadLevel.currentLevelName, true );
	}
	
	private void GiveCoinsEarned( int amount ) {
		curCoins = amount;
	}
	
	private void GetStars(){
		
		// Bands: up to 10 s gives 3 stars and 500, up to 20 s gives 2 and 250, otherwise 1 and
		// 100.
		if(gameTime <= 10) { //10 Sekunden
			GiveCoinsEarned(500);
			
			star_1.SetActive(true);
			star_2.SetActive(true);
			star_3.SetActive(true);
			EarnStar("star_3");
			MarkLevelCompleted();
		}
		
		if(gameTime > 10 && gameTime <= 20) { //zwischen 10 und 20 Sekunden
			GiveCoinsEarned(250);

			star_1.SetActive(true);
			star_2.SetActive(true);
			EarnStar("star_2");
			MarkLevelCompleted();
		}
		
		if(gameTime > 20) { //über 20 Sekunden
			GiveCoinsEarned(100);
			star_1.SetActive(true);
			EarnStar("star_1");
			MarkLevelCompleted();
		}
	}
	
	private void GetGameTime(){
		int minutes = Mathf.FloorToInt(gameTime / 60F);
		// Example: 75.4 s gives minutes 1 and seconds 15, shown as "1:15".
		int seconds = Mathf.FloorToInt(gameTime - minutes * 60);
		string  gameTimeStr = string.Format ("{0:0}:{1:00}", minutes, seconds);
		
		uiManager.gameTime.text = gameTimeStr;
	}
	
	private void ShowCoinsEarned(){
		
		
		if(MadLevelManager.MadLevelProfile.IsCompleted( MadLevelManager.MadLevel.currentLevelName, false ))
		{
			uiManager.virtualMoney.fontSize=60;
			uiManager.virtualMoney.color=Color.yellow;
			uiManager.virtualMoney.text = curCoins.ToString() + " $" ;
		}
		else
		{
			uiManager.virtualMoney.fontSize=30;
			uiManager.virtualMoney.color=Color.red;
			uiManager.virtualMoney.text = "Get better for new Payment!" ;
		}
	}

	//Prüfen der Bedingung für ein Achievment und setzen in die PlayerPrefs
	public void CheckAndSaveAchievments(){
		// Exact equality unlocks only when the counter lands on the threshold; a value that skips
		// past it never unlocks.
		if(santasAchievmenz == 15){
			SA.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_SANTA_15");//15
		}
		if(santasAchievmenz == 50){
			SA.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_SANTA_50");//50
		}
		if(santasAchievmenz == 100){
			SA.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_SANTA_100");//100
		}
		PlayerPrefs.SetInt("santaachiv",santasAchievmenz);
				
		if(grinchAchievments == 5){
			SA.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_GRINCH_5");
		}
		if(grinchAchievments == 15){
			SA.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById("YOUR_ACHIEVEMENT_ID_GRINCH_15");
		}
		PlayerPrefs.SetInt("grinchachiv",grinchAchievments);
	}
	
	//Bekommt den Money Bonus, der im MoneyBonus-Prefab eingefüllt wird und setzt es zu dem bestehenden Betrag.
	public void MoneyBonus(int bonusAmount){
		StartCoroutine(MoneyAmountBoardAnimation());
		uiManager.myMoney += bonusAmount;
		// Einstieg zur Datenbank 
		SIS.DBManager.IncreaseFunds("coins", bonusAmount);
		uiManager.gameAccountBalance.text = uiManager.myMoney.ToString()  + " $";
		
		MenuController.instance.SetVirtualMoney(uiManager.myMoney);
	}
	
	public void Winning(){
		
		isGameTimeRunning = false;
		
		// Order matters: GetStars sets curCoins, which ShowCoinsEarned and the highscore below
		// read.
		GetStars();
		GetGameTime();
		ShowCoinsEarned();
		
		SoundManager.PlaySFX("bells"); //Level geschafft soundfile..
		
		Click.turnOn = false;
		// Disabling the trigger stops further falls from changing the outcome after the win.
		transform.GetComponent<Collider2D>().enabled = false;
		
		uiManager.accountBalance.text = uiManager.myMoney.ToString();
		
		// Score is coins from this run plus the stars collected in worldName, so worldName must
		// match the star records.
		int Highscore = curCoins + MenuController.instance.CountAcquiredStars(worldName);
		//Mein Leaderboard wird hier verwendet.
		SA.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScore(leaderBoardName, Highscore);
		
		uiManager.blackUnderlay.PlayForward();
		uiManager.pauseBtn.PlayForward();
		
		winScreen.SetActive(true);
		winBoardAni.PlayForward();
		socialBoardAni.PlayForward();
		playserviceBoardAni.PlayForward();
	}
	
	//Methode für das verlieren wenn du nicht alle SantaClauses auf den Schlitten bekommst
	public void LooseWithSantas(){
		isGameTimeRunning = false;
		
		uiManager.looseMessage.text = "You loosed because dont remove all Santas!" ;			
		
		SoundManager.PlaySFX("game over1");
		Click.turnOn = false;
		transform.GetComponent<Collider2D>().enabled = false;
		
		uiManager.blackUnderlay.PlayForward();
		uiManager.pauseBtn.PlayForward();
		
		looseScreen.SetActive(true);
		looseBoardAni.PlayForward();

	}
	
	public void Loosing(){
		
		isGameTimeRunning = false;
		
		uiManager.looseMessage.text = "You loosed because keep Rudolph in Game!" ;			
		
		SoundManager.PlaySFX("grinch");
		Click.turnOn = false;
		transform.GetComponent<Collider2D>().enabled = false;
		
		uiManager.blackUnderlay.PlayForward();
		uiManager.pauseBtn.PlayForward();
		
		looseScreen.SetActive(true);
		looseBoardAni.PlayForward();
	}
	
	private void GetAllRudolphs(){
		//ALLE Rudolphs müssen bei Spielstart herausgesucht werden da 
		//der Grinch diese über den Tag setzen wird
		rudolphs = GameObject.FindGameObjectsWithTag("good");
	}
	
	public void FreezeRudolphCheat(){
		//Im Cheat wird der Tag der Rudolphs entfernt,
		//um denn Sieg zu bekommen.
		GetAllRudolphs();
		foreach(GameObject rudolph in rudolphs){
			// An empty tag makes the "good" check in OnTriggerEnter2D no longer match, so a
			// falling rudolph cannot cause a loss.
			rudolph.tag = string.Empty;
			//setzt den Rudolph in einen transparenten Modus.
			rudolph.GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, 0.6f);// Farbe wird geändert.
		}
	}
	
	public IEnumerator AutoCompleteCheat(){
		// Each solution step destroys its santa, then waits its own removePause before the next.
		yield return new WaitForSeconds(autoCompleteStartPause);
		for(int i = 0; i < autoCompleted.Length; i++){			
			// Entries must be in solution order; an already destroyed santa makes this access
			// throw.
			Destroy(autoCompleted[i].santa.gameObject);
			yield return new WaitForSeconds(autoCompleted[i].removePause);		
		}
		yield return new WaitForSeconds(1.0f);
		StopCoroutine(AutoCompleteCheat());
	}
	
	
	//Coroutine um die Scoreboards einzufahren und wieder auszufahren.
	
	public IEnumerator ScoreboardAnimation(){
		//Wenn Transform View TO für scoreboardanimation keine Daten hat. //edit in inspector.
		//dann übernehme ich diese.
		if(scoreBoardAni == null)
		{
			scoreBoardAni = GameObject.Find("Scoreboard").GetComponent<TweenPosition>();
		}
		// The flag stays set for the full 11 s run, so repeat triggers during that time start no
		// second animation.
		isScoreboardRunning = true;
		yield return new WaitForSeconds(.5f);
		scoreBoardAni.PlayForward();
		yield return new WaitForSeconds(10f);
		scoreBoardAni.PlayReverse();
		yield return new WaitForSeconds(.5f);
		isScoreboardRunning = false;
		StopCoroutine(ScoreboardAnimation());
	}
	
	public IEnumerator BonusboardAnimation(){
		//Wenn Transform View TO für Bonusanimation keine Daten hat. //edit in inspector.
		//dann übernehme ich diese.
		if(bonusBoardAni == null)
		{
			bonusBoardAni = GameObject.Find("BonusContainerBoard").GetComponent<TweenPosition>();
		}
		isBonusBoardRunning = true;
		yield return new WaitForSeconds(.5f);
		bonusBoardAni.PlayForward();
		yield return new WaitForSeconds(5f);
		bonusBoardAni.PlayReverse();
		yield return new WaitForSeconds(.5f);
		isBonusBoardRunning = false;
		StopCoroutine(BonusboardAnimation());
		
	}
	
	public IEnumerator MoneyAmountBoardAnimation(){
		if(totalCoinAmountAni == null){
			totalCoinAmountAni = GameObject.Find("GameAccountBalance_Board").GetComponent<TweenPosition>();
		}
		
		isGameMoneyBoardRunning = true;
		yield return new WaitForSeconds(.5f);
		totalCoinAmountAni.PlayForward();
		yield return new WaitForSeconds(10f);
		totalCoinAmountAni.PlayReverse();
		yield return new WaitForSeconds(2f);
		isGameMoneyBoardRunning = false;
		StopCoroutine(MoneyAmountBoardAnimation());
	}
}
