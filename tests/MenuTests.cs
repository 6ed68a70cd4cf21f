/*
 * Checks the menu, world and level select, settings, shop, congratulations and game end screens.
 * Each test creates the scene's manager with Scenes.Make, runs a frame so it can start, and then
 * calls its button handlers. Results are checked through UI fields, PlayerPrefs, DB funds, the
 * active scene and the captured log.
 */
using MadLevelManager;
using SIS;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void LoadingFillsTheBarAndLoadsTheStartMenuAfterFiveSeconds() {
		Scenes.Start();
		Loading loading = Object.FindObjectOfType<Loading>();
		// Halfway through the five seconds, the bar is about half full and the loading object
		// still exists. After about 5.1 s, build index 2 is loaded and the menu controller is
		// present.
		Host.Run(2.5f);
		Assert.InRange(loading.loadingBar.value, 0.45f, 0.55f);
		Assert.True(loading);
		Host.Run(2.6f);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.True(MenuController.instance);
	}

	[Fact]
	public void MainMenuButtons() {
		MenuController menu = Menu();
		menu.rateUsUrl = "market://rate";
		MainMenuManager main = Scenes.Make<MainMenuManager>();
		main.knobXAmazon = "amazon://knobx";
		main.startGameScene = "WorldSelect";
		main.scrollSpeed = 10;
		Host.Step();
		main.StartCredits();
		Host.Step();
		Assert.True(main.creditsScreen.activeSelf);
		// Credits scroll in the negative direction while open, and closing them resets the scroll
		// to zero.
		Assert.True(main.creditsScrollView.scrolled < 0);
		main.CloseCredits();
		Assert.False(main.creditsScreen.activeSelf);
		Assert.Equal(0, main.creditsScrollView.scrolled);
		// With the Amazon market chosen, the more-games board shows the Amazon screen and hides
		// the Play Store screen.
		UniRate.Instance.marketType = UniRateMarketType.AmazonAppstore;
		main.OpenNorvolixGames();
		Assert.True(main.amazonMoreGamesScreen.activeSelf && !main.playstoreMoreGamesScreen.activeSelf);
		main.KnobXOpen();
		main.RateUsBtn();
		Assert.True(Logged("OpenURL amazon://knobx") && Logged("OpenURL market://rate"));
		main.CloseNorvolixGames();
		Assert.False(main.amazonMoreGamesScreen.activeSelf);
		// The first Twitter press only signs in, and the post happens on the second press.
		main.TwitterShareBtn();
		Host.Step();
		Assert.True(Logged("Twitter signed in") && !Logged("Twitter post"));
		main.TwitterShareBtn();
		Host.Step();
		Assert.True(Logged("Twitter post"));
		main.OpenQuitMessage();
		Host.Run(1.1f);
		// The quit message moves fully in (factor 1) within 1.1 s and back out (factor 0) after
		// continuing.
		Assert.Equal(1, main.quitMessageScreen.tweenFactor);
		main.ContinueGame();
		Host.Run(1.1f);
		Assert.Equal(0, main.quitMessageScreen.tweenFactor);
		main.QuitGame();
		Assert.True(Logged("Application.Quit"));
		main.StartGame();
		Host.Step();
		Assert.Equal("WorldSelect", Scene());
	}

	[Fact]
	public void WorldSelectShowsStarsLoadsWorldsAndDeletesSaves() {
		// Level01 has both star_3 and star_1, and Level02 has star_1. The total of 4 counts the
		// highest flag of each level (3 + 1). The World2014 flag is not part of this world's
		// count.
		MadLevelProfile.SetLevelBoolean("World2013_Level01", "star_3", true);
		MadLevelProfile.SetLevelBoolean("World2013_Level01", "star_1", true);
		MadLevelProfile.SetLevelBoolean("World2013_Level02", "star_1", true);
		MadLevelProfile.SetLevelBoolean("World2014_Level02", "star_2", true);
		Menu();
		WorldSelectManager worlds = Scenes.Make<WorldSelectManager>();
		worlds.worldGroup2013 = "World2013";
		worlds.loadLevelSelect2013 = "LevelSelect2013";
		Host.Step();
		Assert.Equal("4/30", worlds.starCollectedWorld2013.text);
		worlds.OpenDeleteQuestion();
		worlds.DeleteSaveGames();
		// Deleting save games clears other worlds too: World2014 counts zero stars afterwards.
		Assert.Equal(0, MenuController.instance.CountAcquiredStars("World2014"));
		worlds.ShareBtn();
		worlds.LoadWorld2013();
		Host.Step();
		Assert.True(Logged("Share to any app with screenshot") && Logged("interstitial shown"));
		Assert.Equal("LevelSelect2013", Scene());
	}

	[Fact]
	public void LevelSelectCountsTheStarsOfItsWorld() {
		// A single star_2 flag counts as two stars.
		MadLevelProfile.SetLevelBoolean("World2014_Level03", "star_2", true);
		Menu();
		LevelSelectManager levels = Scenes.Make<LevelSelectManager>();
		levels.worldGroup = "World2014";
		levels.worldSelect = "WorldSelect";
		Host.Step();
		Assert.Equal("2 Collected Stars / 30 Available Stars", levels.starCollected.text);
		levels.ShowAchievments();
		levels.ShowLeaderboard();
		levels.BackToWorldSelect();
		Host.Step();
		// Going back to world select shows no interstitial, unlike loading a world.
		Assert.True(Logged("achievements shown") && Logged("leaderboards shown") && !Logged("interstitial shown"));
		Assert.Equal("WorldSelect", Scene());
	}

	[Fact]
	public void SettingsLabelsShowAndToggleTheLinkStates() {
		Menu();
		SettingsManager settings = Scenes.Make<SettingsManager>();
		Host.Step();
		// Facebook and Google start as "Not connected". Each button press toggles the state, as
		// the two Twitter presses show.
		Assert.Equal("Not connected", settings.fCheckLabel.text);
		Assert.Equal("Not connected", settings.gCheckLabel.text);
		settings.FacebookStatusBtn();
		settings.GoogleStatusBtn();
		settings.TwitterStatusBtn();
		Assert.Equal("Connected", settings.fCheckLabel.text);
		Assert.Equal("Connected", settings.gCheckLabel.text);
		Assert.Equal("Connected", settings.tCheckLabel.text);
		settings.TwitterStatusBtn();
		Assert.Equal("Not connected", settings.tCheckLabel.text);
	}

	[Fact]
	public void ShopShowsTheBalanceMarksOwnedItemsAndAnUnpaidPurchaseShowsItsError() {
		DBManager.IncreaseFunds("coins", 70);
		Menu();
		Scenes.Make<ShopUIManager>();
		Scenes.Make<ShopManager>();
		GameObject store = new GameObject("Store");
		store.AddComponent<IAPManager>();
		store.AddComponent<IAPListener>();
		IAPItem noAds = new GameObject("NoAds").AddComponent<IAPItem>();
		noAds.id = "no_ads";
		noAds.type = IAPType.nonConsumable;
		Host.Step();
		Assert.Equal("70 $", Object.FindObjectOfType<UnityEngine.UI.Text>().text);
		// A product bought this way fails and leaves the 70 coins unchanged. A successful "no_ads"
		// purchase marks its item as bought.
		IAPManager.PurchaseProduct("coins");
		Assert.True(Logged("Shop message: Purchase of coins failed"));
		Assert.Equal(70, DBManager.GetFunds("coins"));
		store.GetComponent<IAPListener>().HandleSuccessfulPurchase("no_ads");
		Assert.True(noAds.purchased);
		Assert.True(Logged("Shop message: Ads disabled!"));
	}

	/// <summary>
	/// Starting from 70 coins, 2 autocompletes and 3 freezes, each product credits only its own
	/// counter. For example, "coin_pack" raises coins to 11070, "autocomplete_2" raises
	/// autocomplete from 2 to 5, "rudighost_3" raises freeze from 3 to 8, and an unknown ID changes
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData("coins", 5070, 2, 3)]
	[InlineData("coin_pack", 11070, 2, 3)]
	[InlineData("big_coin_pack", 20070, 2, 3)]
	[InlineData("huge_coin_pack", 50070, 2, 3)]
	[InlineData("autocomplete_2", 70, 5, 3)]
	[InlineData("rudighost_3", 70, 2, 8)]
	[InlineData("unknown", 70, 2, 3)]
	public void PurchaseCreditsItsProductAndKeepsTheOtherPowerUp(string id, int coins, int autocomplete, int freeze) {
		DBManager.IncreaseFunds("coins", 70);
		PlayerPrefs.SetInt("autocomplete", 2);
		PlayerPrefs.SetInt("freezeRudolph", 3);
		Menu();
		Scenes.Make<ShopManager>();
		IAPListener listener = new GameObject("Store").AddComponent<IAPListener>();
		Host.Step();
		listener.HandleSuccessfulPurchase(id);
		Assert.Equal(coins, DBManager.GetFunds("coins"));
		// The "coins were added" message appears only when coins went up, and it names the amount
		// added, for example 11000 for "coin_pack".
		Assert.Equal(coins > 70, Logged("Shop message: " + (coins - 70) + " coins were added"));
		Assert.Equal(autocomplete, PlayerPrefs.GetInt("autocomplete"));
		Assert.Equal(freeze, PlayerPrefs.GetInt("freezeRudolph"));
	}

	[Fact]
	public void CongratulationsGiftAndFinishedVideoAddPowerUps() {
		PlayerPrefs.SetInt("freezeRudolph", 1);
		Menu();
		CongratulationsManager congrats = Scenes.Make<CongratulationsManager>();
		congrats.nextWorld = "WorldSelect";
		Host.Step();
		// The gift button is disabled at once, and the single autocomplete is credited within 1.6
		// s.
		congrats.GetGiftBonusCheat();
		Assert.False(congrats.giftBonusBtn.isEnabled);
		Host.Run(1.6f);
		Assert.Equal(1, PlayerPrefs.GetInt("autocomplete"));
		// A finished video raises freeze from 1 to 3 and leaves autocomplete at 1.
		congrats.ShowBonusVideo();
		Host.Run(1.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("freezeRudolph"));
		Assert.Equal(1, PlayerPrefs.GetInt("autocomplete"));
		congrats.LoadNextWorld();
		Host.Step();
		Assert.Equal("WorldSelect", Scene());
	}

	[Theory]
	[InlineData(ShowResult.Skipped, "Failed. Do not Skip the Video!")]
	[InlineData(ShowResult.Failed, "Error. Something goes wrong!")]
	public void CongratulationsVideoNotFinishedShowsItsMessage(ShowResult result, string message) {
		Menu();
		CongratulationsManager congrats = Scenes.Make<CongratulationsManager>();
		Host.Step();
		Advertisement.hostResult = result;
		congrats.ShowBonusVideo();
		Host.Run(1.1f);
		Assert.Equal(message, congrats.bonusMessage.text);
		// A video that was not finished leaves the freeze count at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("freezeRudolph"));
	}

	[Fact]
	public void GameEndSharesAndGoesToTheMainMenu() {
		Menu();
		GameEndManager end = Scenes.Make<GameEndManager>();
		end.mainMenu = "MainMenu";
		Host.Step();
		// Sharing logs an app share without a screenshot, and the main menu loads on the next
		// frame.
		end.Share();
		end.LoadMainMenu();
		Host.Step();
		Assert.True(Logged("Share to any app: "));
		Assert.Equal("MainMenu", Scene());
	}
}
