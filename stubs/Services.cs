// Stand-ins for the ad, analytics, social, store-rating and sound plug-ins: Prime31 AdMob, AdBuddiz,
// Vungle, Stan's Assets (SA.Pattern.Singleton, Google Play, Google Analytics for Android, Twitter,
// Facebook, the share intent), Google Analytics, UniRate and the SoundManager. None is the maker's
// code and none reaches a service: each call the game makes is reported with Debug.Log, and only
// the state the game reads back (sign-in states, volumes) is kept.
using UnityEngine;

namespace Prime31 {
	public enum AdMobAndroidAd { phone }
	public enum AdMobAdPlacement { TopLeft, TopCenter, TopRight }

	public static class AdMobAndroid {
		public static void createBanner(string unitId, AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMob banner " + placement + " " + unitId); }
		public static void requestInterstitial(string unitId) { Debug.Log("AdMob interstitial requested " + unitId); }
		public static void displayInterstitial() { Debug.Log("AdMob interstitial shown"); }
	}
}

public static class AdBuddizBinding {
	public static void SetAndroidPublisherKey(string key) { Debug.Log("AdBuddiz publisher key " + key); }
	public static void CacheAds() { Debug.Log("AdBuddiz caches ads"); }
}

public static class Vungle {
	public static void init(string androidAppId, string iosAppId, string winAppId) { Debug.Log("Vungle init " + androidAppId); }
}

namespace SA.Pattern {
	/// <summary>One instance, made on first use on an object of its own that is kept across scene loads.</summary>
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new() {
		static T instance;
		public static T Instance {
			get {
				if (!instance) instance = FindObjectOfType<T>();
				if (!instance) {
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					instance = go.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}

public class GooglePlayManager : SA.Pattern.Singleton<GooglePlayManager> {
	public void UnlockAchievementById(string id) { Debug.Log("Google Play achievement unlocked " + id); }
	public void SubmitScore(string leaderboardName, long score) { Debug.Log("Google Play score " + score + " to " + leaderboardName); }
	public void ShowAchievementsUI() { Debug.Log("Google Play achievements shown"); }
	public void ShowLeaderBoardsUI() { Debug.Log("Google Play leaderboards shown"); }
}

public class GooglePlayConnection : SA.Pattern.Singleton<GooglePlayConnection> {
	public bool IsConnected { get; private set; }
	public void Connect() { IsConnected = true; Debug.Log("Google Play connected"); }
	public void Disconnect() { IsConnected = false; Debug.Log("Google Play disconnected"); }
}

public class AndroidGoogleAnalytics : SA.Pattern.Singleton<AndroidGoogleAnalytics> {
	public void StartTracking() { Debug.Log("Analytics tracking started"); }
	public void SendTiming(string category, long value) { Debug.Log("Analytics timing " + category + value); }
}

public class AndroidTwitterManager : SA.Pattern.Singleton<AndroidTwitterManager> {
	public bool IsAuthed { get; private set; }
	public void AuthenticateUser() { IsAuthed = true; Debug.Log("Twitter signed in"); }
	public void LogOut() { IsAuthed = false; Debug.Log("Twitter signed out"); }
	public void Post(string status, Texture2D image) { Debug.Log("Twitter post: " + status); }
}

public class SPFacebook : SA.Pattern.Singleton<SPFacebook> {
	public bool IsLoggedIn { get; private set; }
	public void Login() { IsLoggedIn = true; Debug.Log("Facebook signed in"); }
	public void Logout() { IsLoggedIn = false; Debug.Log("Facebook signed out"); }
}

public static class AndroidSocialGate {
	/// <summary>Shares text, and an image if given, to the apps whose package matches the pattern (any app when empty).</summary>
	public static void StartShareIntent(string caption, string message, Texture2D texture = null, string packageNamePattern = "") {
		Debug.Log("Share " + (packageNamePattern == "" ? "to any app" : "to " + packageNamePattern) + (texture ? " with screenshot" : "") + ": " + message);
	}
}

public class GoogleAnalytics : MonoBehaviour {
	/// <summary>Null until one is in the scene.</summary>
	public static GoogleAnalytics instance;
	void Awake() { instance = this; }
	public void LogScreen(string title) { Debug.Log("GoogleAnalytics screen " + title); }
}

public enum UniRateMarketType { GooglePlayStore, AmazonAppstore }

public class UniRate : SA.Pattern.Singleton<UniRate> {
	public UniRateMarketType marketType = UniRateMarketType.GooglePlayStore;
}

public class SoundManager : SA.Pattern.Singleton<SoundManager> {
	public float maxMusicVolume = 1f;
	public float volume = 1f, volumeMusic = 1f, volumeSFX = 1f;

	public static void PlaySFX(string clipName) { Debug.Log("Sound " + clipName); }
	public static void SetVolume(float value) { Instance.volume = value; }
	public static void SetVolumeMusic(float value) { Instance.volumeMusic = value; }
	public static void SetVolumeSFX(float value) { Instance.volumeSFX = value; }
}
