/*
 * Drives sound, menu, pause and level-object components inside a simulated Unity host. Each test
 * builds its objects by hand, advances frames with Host.Step or Host.Run, and then sends engine
 * messages such as OnClick or OnCollisionEnter2D through SendMessage. The checks read component
 * fields, PlayerPrefs, the active scene, and calls recorded by the GameTest helper Logged. Objects
 * are created before the first Step, so they already exist when that frame runs their start-up
 * code.
 */
using System;
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

public class OtherTests : GameTest {
	[Fact]
	public void VolumeSlidersSwitchAndToggle() {
		SoundManager sound = new GameObject("Sound").AddComponent<SoundManager>();
		new GameObject("Saves").AddComponent<LoadMusicSaveData>();
		UISlider music = new GameObject("Music_Control").AddComponent<UISlider>();
		new GameObject("SFX_Control").AddComponent<UISlider>();
		new GameObject("Volume").AddComponent<VolumeSlideCOntrol>().maxMusicVolVal = 0.8f;
		AudioSource player = new GameObject("musicplayer").AddComponent<AudioSource>();
		MusicSwitch musicSwitch = Scenes.Make<MusicSwitch>();
		WorldVolumeControl world = Scenes.Make<WorldVolumeControl>();
		// The test never sets the 0.05 music value or the 0.7 sfx value, so the asserts below
		// expect this first frame to supply them.
		Host.Step();
		Assert.Equal(0.05f, music.value);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("SfxVol"));
		Assert.Equal(0.05f, sound.volumeMusic);
		// The 0.8 is expected to come from the maxMusicVolVal set on the Volume object.
		Assert.Equal(0.8f, sound.maxMusicVolume);
		music.value = 0.3f;
		// A second frame is needed before the slider's new value of 0.3 reaches PlayerPrefs and
		// the sound manager.
		Host.Step();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVol"));
		Assert.Equal(0.3f, sound.volumeMusic);
		player.Play();
		// The first click is expected to stop the playing source and show the off texture, and the
		// second click to restore both.
		musicSwitch.SendMessage("OnClick");
		Assert.False(player.isPlaying);
		Assert.True(musicSwitch.textureoff.enabled && !musicSwitch.textureOn.enabled);
		musicSwitch.SendMessage("OnClick");
		Assert.True(player.isPlaying && musicSwitch.textureOn.enabled);
		// OnActivate with false is expected to give volume 0 while isLoud is unset and 1 once it
		// is true.
		world.SendMessage("OnActivate", false);
		Assert.Equal(0f, sound.volume);
		world.isLoud = true;
		world.SendMessage("OnActivate", false);
		Assert.Equal(1f, sound.volume);
	}

	[Fact]
	public void StartUpServicesAnalyticsAndInterstitial() {
		Scenes.Start();
		new GameObject("Screen").AddComponent<SendAnalystics>().logScreen = "Start";
		new GameObject("Banner").AddComponent<IntInterBanner>();
		// One frame is expected to run every service start-up, and each expected log text doubles
		// as the assert message, so a failure names the missing call.
		Host.Step();
		foreach (string call in new[] { "Analytics tracking started", "Analytics timing", "Advertisement.Initialize", "AdBuddiz caches ads",
				"Vungle init", "Google Play connected", "GoogleAnalytics screen Start", "interstitial requested ca-app-pub" })
			Assert.True(Logged(call), call);
	}

	// Builds a fresh object with the button, steps a frame, sends the message; returns the active scene.
	string Press<T>(string message, Action<T> setup = null) where T : Component, new() {
		// The object is made first, then setup runs, and only then the frame steps, so fields such
		// as loadScene or quitBtn are already set when the message arrives.
		T button = Scenes.Make<T>();
		setup?.Invoke(button);
		Host.Step();
		button.SendMessage(message);
		return Scene();
	}

	[Fact]
	public void OldButtonsLoadReloadQuitAndReset() {
		// From Level10 the next-level button is expected to reach Congratulation, and from Level01
		// the next button is expected to reach Level02.
		MadLevel.LoadLevelByName("World2013_Level10");
		Assert.Equal("Congratulation", Press<NextLevelBtn>("OnClick"));
		MadLevel.LoadLevelByName("World2013_Level01");
		Assert.Equal("World2013_Level02", Press<NextLevel>("OnMouseDown"));
		// Even after switching to Elsewhere, both restart buttons are expected to return to
		// Level02, the last level loaded through MadLevel.
		SceneManager.LoadScene("Elsewhere");
		Assert.Equal("World2013_Level02", Press<Restart>("OnMouseDown"));
		SceneManager.LoadScene("Elsewhere");
		Assert.Equal("World2013_Level02", Press<RestartBtn>("OnClick"));
		Press<SelectLevel>("OnMouseDown");
		// SelectLevel is expected to load the scene at build index 2.
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("Shop", Press<OnClickGo>("OnClick", b => b.loadScene = "Shop"));
		Press<SceneLoadBtn>("OnClick", b => b.quitBtn = true);
		Assert.True(Logged("Application.Quit"));
		Press<SocialClickTwitter>("OnClick", b => b.productWebPage = "https://twitter.invalid/page");
		Assert.True(Logged("OpenURL https://twitter.invalid/page"));
		MadLevelProfile.SetCompleted("World2013_Level01", true);
		Press<ResetLevels>("OnClick");
		Assert.False(MadLevelProfile.IsCompleted("World2013_Level01", false));
	}

	[Fact]
	public void PauseAndCloseButtonsStopAndRestartTimeAndHoverSwapsTextures() {
		PauseBtn pause = Scenes.Make<PauseBtn>();
		TweenPosition board = new GameObject("Interface_BG").AddComponent<TweenPosition>();
		new GameObject("Black_BG").AddComponent<TweenAlpha>();
		CloseBtn close = Scenes.Make<CloseBtn>();
		close.pauseScreen = pause.pauseScreen;
		Restart restart = Scenes.Make<Restart>();
		GUITexture texture = restart.gameObject.AddComponent<GUITexture>();
		restart.textura = new Texture2D();
		restart.texturaover = new Texture2D();
		Host.Step();
		pause.SendMessage("OnClick");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(pause.pauseScreen.activeSelf);
		// The board is disabled and moved to the middle of its tween so the close click can be
		// seen to re-enable it and reset tweenFactor to 0.
		board.tweenFactor = 0.5f;
		board.enabled = false;
		close.SendMessage("OnClick");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.pauseScreen.activeSelf);
		Assert.True(board.enabled);
		Assert.Equal(0f, board.tweenFactor);
		restart.SendMessage("OnMouseOver");
		Assert.Same(restart.texturaover, texture.texture);
		restart.SendMessage("OnMouseExit");
		Assert.Same(restart.textura, texture.texture);
	}

	[Fact]
	public void LevelObjectsBreakExplodeFollowPushFadeAndColour() {
		GameObject platform = new GameObject("Platform") { tag = "BreakPlatform" };
		Rigidbody2D platformBody = platform.AddComponent<Rigidbody2D>();
		BreakPlatformBall ball = new GameObject("Ball").AddComponent<BreakPlatformBall>();
		CherryBombAction bomb = new GameObject("Bomb").AddComponent<CherryBombAction>();
		bomb.destrubicleObj = new GameObject("Crumbs");
		bomb.transform.position = new Vector3(1, 2);
		FollowObject follower = new GameObject("Follower").AddComponent<FollowObject>();
		follower.targ = new GameObject("Target");
		follower.targ.transform.position = new Vector3(1, 0);
		GameObject gear = new GameObject("Gear");
		ConstantForce gearForce = gear.AddComponent<ConstantForce>();
		gear.AddComponent<Rigidbody>();
		gear.AddComponent<GearForce>();
		new GameObject("Sparks").AddComponent<ParticleSystem>().gameObject.AddComponent<ParticelDestroyer>();
		MatColorChange ballColour = new GameObject("Colour").AddComponent<MatColorChange>();
		ballColour.mainColor = new Material();
		ballColour.kugelColor = Color.red;
		GUITextColor textColour = new GameObject("Text").AddComponent<GUITextColor>();
		textColour.gameObject.AddComponent<GUIText>();
		UISortBehavior sort = new GameObject("Sort").AddComponent<UISortBehavior>();
		sort.widgetInFrontOfMe = new GameObject("Front").AddComponent<UIWidget>();
		sort.widgetInFrontOfMe.depth = 10;
		Host.Step();
		// The ball hitting a BreakPlatform-tagged object is expected to turn off the platform
		// body's kinematic flag.
		ball.SendMessage("OnCollisionEnter2D", new Collision2D(platform));
		Assert.False(platformBody.isKinematic);
		bomb.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Floor") { tag = "ExplosionBottom" }));
		// A frame must pass before the destroyed bomb compares false. Its crumbs clone is expected
		// to spawn at the bomb's y of 2.
		Host.Step();
		Assert.False(bomb);
		Assert.Equal(2f, GameObject.Find("Crumbs(Clone)").transform.position.y);
		Assert.Equal(1f, follower.transform.position.x);
		Assert.Equal(4f, gearForce.force.x);
		// After the gear moves to x = -3 and a frame runs, its torque.x is expected to be 4.
		gear.transform.position = new Vector3(-3, 0);
		Host.Step();
		Assert.Equal(4f, gearForce.torque.x);
		Assert.Equal(Color.red, ballColour.mainColor.color);
		Assert.Equal(textColour.color, textColour.GetComponent<GUIText>().material.color);
		// The expected colour is RGB 10, 128, 166 scaled into the 0 to 1 range.
		Assert.Equal(new Color(10f / 255, 128f / 255, 166f / 255), textColour.color);
		// The expected layer of 8 is two below the front widget's depth of 10.
		Assert.Equal(8, sort.widgetLayer);
		Assert.True(GameObject.Find("Sparks"));
		// The sparks still exist after the earlier frames and are expected to be gone after 1.5
		// seconds of run time.
		Host.Run(1.5f);
		Assert.False(GameObject.Find("Sparks"));
	}
}
