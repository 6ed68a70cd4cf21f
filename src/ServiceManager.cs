/*
 * Starts analytics tracking and ad networks at launch, then connects to Google Play services in
 * Start, after Awake.
 */
using UnityEngine;
using Prime31;



public class ServiceManager : MonoBehaviour {
	
	#region Unity	
	void Awake () {
		SA.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();
		SA.Pattern.Singleton<AndroidGoogleAnalytics>.Instance.SendTiming("App wurde gestart um ", (long)Time.time);
		
		// Unity Ads are set up only where the platform supports them; the networks in Start are
		// set up regardless.
		if(UnityEngine.Advertisements.Advertisement.isSupported){
			UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}
	}

	// Use this for initialization
	void Start () {
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY"); //publisher key
    	AdBuddizBinding.CacheAds();
		Vungle.init("YOUR_VUNGLE_APP_ID", string.Empty, string.Empty);

		SA.Pattern.Singleton<GooglePlayConnection>.Instance.Connect ();
	}
	#endregion
}
