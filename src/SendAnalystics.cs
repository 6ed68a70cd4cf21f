/*
 * In Awake, logs logScreen as a screen view, but only when a GoogleAnalytics instance exists.
 */
using UnityEngine;

public class SendAnalystics : MonoBehaviour
{
	public string logScreen = string.Empty;

	// Use this for initialization
	void Awake () 
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(logScreen);
		}
	}
}
