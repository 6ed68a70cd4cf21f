/*
 * Requests an AdMob interstitial through Prime31 in Awake. Start then runs a coroutine that waits
 * one second before checking isShowBannerOn.
 */
using UnityEngine;
using System.Collections;

public class IntInterBanner : MonoBehaviour
{
	public bool isShowBannerOn = false;

	void Awake()
	{
		Prime31.AdMobAndroid.requestInterstitial("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
	}

	void Start()
	{
		StartCoroutine("WaitSec");
	}

	void Update () 
	{

	
	}

	IEnumerator WaitSec()
	{
		yield return new WaitForSeconds(1f);
		if(isShowBannerOn == true)
		{
		}
	}				
}
