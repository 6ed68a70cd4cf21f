/*
 * Drives whole level scenes through the GameTest helpers and checks the game's rules by asserting
 * on UI texts, PlayerPrefs counters, the MadLevel profile, DB funds and the captured log. A level
 * is built with Level(), pieces are dropped with Fall() or clicked through
 * SendMessage("OnMouseDown"), and time moves forward with Host.Step or Host.Run. Many tests pass
 * step: false so they can change fields before the first frame runs. The engine is static and
 * shared, so these tests rely on the reset done in the base constructor.
 */
using System.Linq;
using MadLevelManager;
using SIS;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void LevelStartShowsCountsBalancePowerUpsAndBanners() {
		// Funds and the power-up count are stored before the level is built, so the first frame
		// reads 40 coins and 2 autocompletes.
		DBManager.IncreaseFunds("coins", 40);
		PlayerPrefs.SetInt("autocomplete", 2);
		Level(step: false);
		// The banner flags are set between building the level and the first Step, so the first
		// frame sees them. The log must then name the two corners that were set and must not name
		// TopCenter.
		gm.bannerPlatzieren.topLeft = gm.bannerPlatzieren.topRight = true;
		Host.Step();
		// Three grinches from the Level defaults appear zero-padded to four digits.
		Assert.Equal("0003", ui.grinchAmount.text);
		Assert.Equal("40 $", ui.gameAccountBalance.text);
		Assert.Equal("2", ui.autoCompletedAmount.text);
		Assert.True(ui.autocompleteCheatBtn.isEnabled);
		Assert.Equal("0", ui.freezeRudolphAmount.text);
		// A stored freeze count of 0 shows "0" and disables that button, while the count of 2
		// leaves autocomplete enabled.
		Assert.False(ui.freezeRudolphCheatBtn.isEnabled);
		Assert.True(Logged("banner TopLeft") && Logged("banner TopRight") && !Logged("banner TopCenter"));
		Assert.True(gm.isGameTimeRunning);
	}

	[Fact]
	public void LastGrinchFallingInWinsTheLevel() {
		Level();
		// Four seconds pass before any grinch falls, so the timer reads "0:04". That time lies
		// inside the three-star band, which pays 500.
		Host.Step(4f);
		// Every grinch falls, so the counter reaches zero and the last fall ends the level as a
		// win.
		foreach (GameObject grinch in Tagged("bad")) Fall(grinch);
		Assert.Equal("0000", ui.grinchAmount.text);
		Assert.True(gm.winScreen.activeSelf);
		Assert.True(gm.star_1.activeSelf && gm.star_2.activeSelf && gm.star_3.activeSelf);
		Assert.True(MadLevelProfile.GetLevelBoolean("World2013_Level01", "star_3"));
		Assert.True(MadLevelProfile.IsCompleted("World2013_Level01", false));
		Assert.Equal("0:04", ui.gameTime.text);
		Assert.Equal("500 $", ui.virtualMoney.text);
		Assert.True(Logged("Sound laugh") && Logged("Sound bells") && Logged("score 503 to KTG Best Players"));
		// Clicks are turned off once the level is won.
		Assert.False(Click.turnOn);
	}

	/// <summary>
	/// The limits sit just above 10 and 20 seconds. A clear at exactly 10 s gives 3 stars and 500
	/// coins, a clear at 10.005 s gives 2 stars and 250, and a clear at 20.005 s gives 1 star and
	/// 100.
	/// </summary>
	[Theory]
	[InlineData(10f, 3, 500)]
	[InlineData(10.005f, 2, 250)]
	[InlineData(20.005f, 1, 100)]
	public void StarBandsMeetAndAFirstClearPays(float seconds, int stars, int coins) {
		Level(grinches: 1, step: false);
		Host.Step(seconds);
		Fall(Tagged("bad")[0]);
		// Stars show cumulatively: a 2-star clear turns on star_1 and star_2 but not star_3.
		Assert.Equal(new[] { true, stars >= 2, stars >= 3 }, new[] { gm.star_1.activeSelf, gm.star_2.activeSelf, gm.star_3.activeSelf });
		Assert.True(MadLevelProfile.GetLevelBoolean("World2013_Level01", "star_" + stars));
		Assert.Equal(coins + " $", ui.virtualMoney.text);
	}

	[Theory]
	[InlineData("good", "You loosed because keep Rudolph in Game!")]
	[InlineData("blue", "You loosed because dont remove all Santas!")]
	public void RudolphOrLastSantaFallingInLoses(string tag, string message) {
		// With only one Santa, removing that Santa is a loss, the same as losing Rudolph.
		Level(santas: 1);
		Fall(Tagged(tag)[0]);
		Assert.True(gm.looseScreen.activeSelf);
		Assert.Equal(message, ui.looseMessage.text);
		Assert.False(Click.turnOn);
		Assert.False(gm.winScreen.activeSelf);
	}

	[Fact]
	public void ClickRemovesTheObjectAndCountsSantasOnlyWhileClicksAreOn() {
		Level();
		GameObject santa = Tagged("blue")[0], grinch = Tagged("bad")[0];
		// The removal is delayed: the Santa survives the next frame but is gone within 0.12 s. The
		// static Santa count then drops from 2 to 1.
		santa.SendMessage("OnMouseDown");
		Host.Step();
		Assert.True(santa);
		Host.Run(0.12f);
		Assert.False(santa);
		Assert.Equal(1, GameManager.santas);
		Assert.True(Logged("Sound santa") && Logged("Sound cracking"));
		// With clicks switched off, a clicked grinch is still present 0.5 s later.
		Click.turnOn = false;
		grinch.SendMessage("OnMouseDown");
		Host.Run(0.5f);
		Assert.True(grinch);
	}

	/// <summary>
	/// Each case stores a total one below its limit, and the level adds one. For example, 14 saved
	/// Santas plus one click gives 15 and unlocks SANTA_15. Starting from 15 gives 16, which
	/// unlocks nothing.
	/// </summary>
	[Theory]
	[InlineData("santaachiv", 14, "SANTA_15")]
	[InlineData("santaachiv", 49, "SANTA_50")]
	[InlineData("santaachiv", 99, "SANTA_100")]
	[InlineData("santaachiv", 15, null)]
	[InlineData("grinchachiv", 4, "GRINCH_5")]
	[InlineData("grinchachiv", 14, "GRINCH_15")]
	public void AchievementUnlocksWhenTheSavedTotalReachesItsThreshold(string key, int saved, string achievement) {
		PlayerPrefs.SetInt(key, saved);
		Level();
		// Santas are counted by a click and grinches by a fall.
		if (key == "santaachiv") Tagged("blue")[0].SendMessage("OnMouseDown");
		else Fall(Tagged("bad")[0]);
		Assert.Equal(saved + 1, PlayerPrefs.GetInt(key));
		Assert.Equal(achievement != null, Logged("achievement unlocked"));
		// The trailing "\n" makes the match end at the line end, so an ID that only starts with
		// the expected one does not pass.
		if (achievement != null) Assert.True(Logged("unlocked YOUR_ACHIEVEMENT_ID_" + achievement + "\n"));
	}

	[Fact]
	public void FallenMoneyBonusPaysItsOwnAmount() {
		Level(step: false);
		// Two bonuses of 10 and 25 exist, but only Bonus25 falls. A balance of 25 rather than 35
		// shows that a bonus pays only its own money field.
		foreach (int amount in new[] { 10, 25 }) {
			GameObject bonus = new GameObject("Bonus" + amount) { tag = "MoneyBonus" };
			bonus.AddComponent<Collider2D>();
			bonus.AddComponent<MoneyBonus>().money = amount;
		}
		Host.Step();
		Fall(GameObject.Find("Bonus25"));
		Assert.Equal("25 $", ui.gameAccountBalance.text);
		Assert.Equal(25, DBManager.GetFunds("coins"));
		Assert.Equal(25, PlayerPrefs.GetInt("virtualMoney"));
		Assert.Equal("Money Bonus", ui.bonusBoardTitel.text);
		Assert.Equal("25$", ui.bonusBoardAmount.text);
		// A direct call adds to what was already paid: 25 + 5 = 30 in both the label and DB funds.
		gm.MoneyBonus(5);
		Assert.Equal("30 $", ui.gameAccountBalance.text);
		Assert.Equal(30, DBManager.GetFunds("coins"));
	}

	[Fact]
	public void CandyCaneGiftSpinsTheCaneForThreeAndAHalfSeconds() {
		Level(step: false);
		// The cane action and the gift are created before the first Step, so the action can find
		// them when the scene starts.
		CandyCaneAction cane = Scenes.Make<CandyCaneAction>("CandyCane_Action");
		cane.rotSpeed = 5;
		GameObject gift = Scenes.Piece("Gift", "CandyCaneGift");
		Host.Step();
		Fall(gift);
		Host.Step();
		Assert.False(cane.candyCane.isKinematic);
		// After the gift falls, the cane stops being kinematic and takes a negative torque, and
		// the gift itself is destroyed.
		Assert.True(cane.candyCane.totalTorque < 0);
		Assert.False(gift);
		// Once 3.5 s have passed, the torque is sampled. It must not change during the next
		// second, which shows that the spin has stopped.
		Host.Run(3.5f);
		float torque = cane.candyCane.totalTorque;
		Host.Run(1f);
		Assert.Equal(torque, cane.candyCane.totalTorque);
	}

	[Fact]
	public void ChristmasStarBreaksTheGlobeAndThePushLastsWhileTheSnowmanIsInContact() {
		Level(step: false);
		SnowmanExplodeAction action = Scenes.Make<SnowmanExplodeAction>("Snowman_Action", "SnowmanAction");
		new GameObject("Snowman_Blackhat");
		// A body at x = 1 is within reach of the push and a body at x = 5 is not. Each body
		// carries ExplosionForce2D so the push can act on it.
		Rigidbody2D near = Ball(1), far = Ball(5);
		GameObject star = Scenes.Piece("Star", "ChristmasStar"), snowmen = Scenes.Piece("Snowmen", "snowmen");
		Host.Step();
		// The star falls first and breaks the globe. The snowmen piece then falls, gets destroyed
		// and releases the snowman.
		Fall(star);
		Fall(snowmen);
		Host.Step();
		Assert.False(action.snowGlobe);
		Assert.False(action.snowman.isKinematic);
		Assert.InRange(near.totalForce.x, 1f, 700f);
		Assert.Equal(0f, far.totalForce.x);
		Assert.False(snowmen);
		// About 0.6 s after the fall, the near ball's force is sampled. It stays the same for the
		// next 0.5 s, so the push has ended by then.
		Host.Run(0.6f);
		float pushed = near.totalForce.x;
		Host.Run(0.5f);
		Assert.Equal(pushed, near.totalForce.x);
	}

	/// <summary>
	/// Builds a pushable body at the given x with y = 0.
	/// </summary>
	static Rigidbody2D Ball(float x) {
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(x, 0);
		ball.AddComponent<ExplosionForce2D>();
		return ball.AddComponent<Rigidbody2D>();
	}

	[Fact]
	public void AutocompleteRemovesTheSolutionSantasInOrder() {
		PlayerPrefs.SetInt("autocomplete", 1);
		Level(step: false);
		GameObject[] santas = Tagged("blue");
		// The solution list is replaced before the first frame with every Santa in tag order, and
		// each step pauses 0.5 s before removing its Santa.
		gm.autoCompleted = santas.Select(s => new BestWayToPlay { santa = s, removePause = 0.5f }).ToArray();
		Host.Step();
		ui.AutocompletedCheatStart();
		// Starting uses up the single autocomplete at once (1 to 0), which disables the button.
		Assert.Equal(0, PlayerPrefs.GetInt("autocomplete"));
		Assert.False(ui.autocompleteCheatBtn.isEnabled);
		// At 0.3 s only the first Santa is gone. By 0.8 s the second one, a further 0.5 s pause
		// later, is gone too.
		Host.Run(0.3f);
		Assert.False(santas[0]);
		Assert.True(santas[1]);
		Host.Run(0.5f);
		Assert.False(santas[1]);
	}

	[Fact]
	public void FreezeMakesRudolphsHarmlessGhostsAndTheBoardPausesTheGame() {
		PlayerPrefs.SetInt("freezeRudolph", 2);
		Level();
		// Opening the cheat board turns off clicks and stops the game time until a power-up is
		// used.
		ui.OpenCheatScreen();
		Host.Run(1.1f);
		Assert.False(Click.turnOn);
		Assert.False(gm.isGameTimeRunning);
		ui.FreezeRudolphCheatStart();
		Host.Run(1.1f);
		Assert.True(Click.turnOn);
		Assert.True(gm.isGameTimeRunning);
		// Using the freeze power-up lowers the stored count from 2 to 1. Every Rudolph then turns
		// into a ghost with 0.6 alpha, and a frozen Rudolph can fall without causing a loss.
		Assert.Equal(1, PlayerPrefs.GetInt("freezeRudolph"));
		GameObject rudolph = gm.rudolphs[0];
		Assert.Equal(0.6f, rudolph.GetComponent<SpriteRenderer>().color.a);
		Fall(rudolph);
		Assert.False(gm.looseScreen.activeSelf);
	}

	[Fact]
	public void PowerUpDoesNothingAtZeroAndBothAreOffOnceASantaIsGone() {
		PlayerPrefs.SetInt("freezeRudolph", 1);
		Level();
		// Autocomplete is started while its count is 0. After 2 s both Santas are still there and
		// the count is unchanged, while the freeze count of 1 leaves that button enabled.
		ui.AutocompletedCheatStart();
		Host.Run(2f);
		Assert.Equal(2, Tagged("blue").Length);
		Assert.Equal("0", ui.autoCompletedAmount.text);
		Assert.Equal(0, PlayerPrefs.GetInt("autocomplete"));
		Assert.Equal(1, PlayerPrefs.GetInt("freezeRudolph"));
		Assert.True(ui.freezeRudolphCheatBtn.isEnabled);
		// After one Santa is removed, the freeze button is off even though its count is still 1.
		Tagged("blue")[0].SendMessage("OnMouseDown");
		Host.Step();
		Assert.False(ui.freezeRudolphCheatBtn.isEnabled);
	}

	[Fact]
	public void EscapePausesAndResumeRunsAgainOnceTheBoardIsOut() {
		Level();
		Host.Press(KeyCode.Escape);
		Host.Step();
		Assert.True(ui.pauseScreen.activeSelf);
		Assert.False(Click.turnOn);
		Assert.False(gm.isGameTimeRunning);
		// PauseOff turns clicks back on right away. The game time runs again only after the board
		// has moved out, checked here after 1.1 s.
		ui.PauseOff();
		Assert.True(Click.turnOn);
		Host.Run(1.1f);
		Assert.False(ui.pauseScreen.activeSelf);
		Assert.True(gm.isGameTimeRunning);
	}

	[Fact]
	public void HelpOpensFromPlayItsButtonsSetTextsAndClosingLandsOnPause() {
		Level();
		ui.OpenHelpScreen();
		Assert.True(ui.helpScreen.gameObject.activeSelf);
		Assert.False(Click.turnOn);
		System.Action[] buttons = { ui.SantaHelpBtn, ui.GrinchHelpBtn, ui.RudolphHelpBtn, ui.CheatHelpBtn };
		// Each help button writes its own description: all four texts are different.
		Assert.Equal(4, buttons.Select(b => { b(); return ui.helpObjectDesc.text; }).Distinct().Count());
		// Closing help leads to the pause screen rather than back into play.
		ui.CloseHelpScreen();
		Assert.False(ui.helpScreen.gameObject.activeSelf);
		Assert.True(ui.pauseScreen.activeSelf);
	}

	[Fact]
	public void TutorialPlaysItsStepsOnceThenIsSavedAsSeenAndTheReplayIsPlayable() {
		GameObject step = null;
		// The same level is played twice, and PlayerPrefs carry over between the two visits. On
		// the first visit clicks stay off and the step shows at 0.6 s. On the second visit the
		// saved "tutorial1" key skips the steps and clicks work from the first frame.
		for (int visit = 0; visit < 2; visit++) {
			Level(grinches: 1, step: false);
			// The tutorial fields are set before the first Step, so the level reads them on every
			// visit.
			step = new GameObject("Step");
			step.SetActive(false);
			ui.hasTutorial = true;
			ui.tutorialSaveNumber = "1";
			ui.tutorialSteps = new[] { step };
			ui.tutStepTimer = 1;
			Host.Step();
			Assert.Equal(visit == 1, Click.turnOn);
			Host.Run(0.6f);
			Assert.Equal(visit == 0, step.activeSelf);
			Host.Run(2.5f);
			Assert.True(Click.turnOn);
			Assert.True(PlayerPrefs.HasKey("tutorial1"));
			// After the tutorial, one click removes a Santa and one grinch falls, which wins the
			// level. Either visit can therefore be played to the end.
			Tagged("blue")[0].SendMessage("OnMouseDown");
			Host.Run(0.12f);
			Assert.Single(Tagged("blue"));
			Fall(Tagged("bad")[0]);
			ui.RestartLevel();
		}
	}

	/// <summary>
	/// The last level of a world leads to the Congratulation scene instead of a next level.
	/// </summary>
	[Theory]
	[InlineData("World2013_Level01", "World2013_Level02")]
	[InlineData("World2013_Level10", "Congratulation")]
	public void NextLevelPaysTheCoinsAndLoadsTheNextLevelOfTheWorld(string level, string next) {
		Level(grinches: 1, level: level);
		Fall(Tagged("bad")[0]);
		ui.NextLevel();
		// A 3-star clear pays 500, and NextLevel credits that amount to both DB funds and the
		// "virtualMoney" key.
		Assert.Equal(500, DBManager.GetFunds("coins"));
		Assert.Equal(500, PlayerPrefs.GetInt("virtualMoney"));
		Assert.Equal(next, Scene());
	}

	[Fact]
	public void EndBoardButtonsShareLinkOpenBoardsAndChangeScenes() {
		Level();
		MenuController.instance.rateUsUrl = "market://rate";
		ui.shopScene = "Shop";
		ui.FacebookShare();
		ui.TwitterShare();
		ui.Share();
		ui.LikeUs();
		ui.AchievmentsListOpen();
		ui.WorldLeaderboardOpen();
		Host.Step();
		Assert.True(Logged("to facebook.katana with screenshot") && Logged("Twitter signed in") && Logged("Share to any app: "));
		Assert.True(Logged("OpenURL market://rate") && Logged("achievements shown") && Logged("leaderboards shown"));
		// The interstitial is shown at once, but the scene changes only on the next frame.
		ui.LoadShopScene();
		Assert.True(Logged("interstitial shown"));
		Host.Step();
		Assert.Equal("Shop", Scene());
		ui.RestartLevel();
		Assert.Equal("World2013_Level01", Scene());
	}

	/// <summary>
	/// The bonus board is closed either after the video has paid (1.1 s) or while it is still
	/// running (0.2 s). In both cases the 500 payout doubles to 1000 exactly once.
	/// </summary>
	[Theory]
	[InlineData(1.1f)]
	[InlineData(0.2f)]
	public void FinishedVideoDoublesTheCoinsPaidOnceWhenTheBoardCloses(float closeAfter) {
		Level(grinches: 1);
		Fall(Tagged("bad")[0]);
		ui.ShowBonusVideo();
		Host.Run(closeAfter);
		ui.CloseBonusMessageBoard();
		Host.Run(1.1f);
		Assert.Equal("1000", ui.virtualMoney.text);
		Assert.True(ui.doubleBonusCheck.activeSelf);
		Assert.False(ui.videoBonusBtn.isEnabled);
		ui.NextLevel();
		// The doubled amount is what NextLevel credits to DB funds.
		Assert.Equal(1000, DBManager.GetFunds("coins"));
	}

	[Theory]
	[InlineData(ShowResult.Skipped, "Failed. Do not Skip the Video!")]
	[InlineData(ShowResult.Failed, "Error. Something goes wrong!")]
	public void SkippedOrFailedVideoShowsItsMessageAndPaysNothing(ShowResult result, string message) {
		Level();
		// The ad result is changed after the level has been built, so only this video gets it.
		Advertisement.hostResult = result;
		ui.ShowBonusVideo();
		Host.Run(1.1f);
		Assert.Equal(message, ui.videoBonusMessage.text);
		// A skipped or failed video disables the offer and does not tick the double-bonus mark.
		Assert.Equal("Not Available", ui.videoBonusBtnLabel.text);
		Assert.False(ui.doubleBonusCheck.activeSelf);
	}
}
