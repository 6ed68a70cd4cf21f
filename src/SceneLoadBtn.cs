/*
 * On click, loads the scene named by sceneToLoad, or quits the application when quitBtn is set.
 * AdManagment groups ad flags that the Inspector shows as one field. Its flags are read in Start
 * and after the load or quit call.
 */
using UnityEngine;

public class SceneLoadBtn : MonoBehaviour
{
	public string sceneToLoad;

	public bool quitBtn;

	/// <summary>
	/// Nested serializable class, so its four flags appear together under bannerManagment.
	/// </summary>
	[System.Serializable]
	public class AdManagment
	{
		public bool inGameDestroyBanner;
		public bool fullAdMobBannerOn;
		public bool fullMoreAppsOn;
		public bool fullChartboostOn;
	}
	public AdManagment bannerManagment;

	void Start()
	{
		if(bannerManagment.fullAdMobBannerOn == true)
		{
		}
	}
	
	void OnClick()
	{
		if(quitBtn == false)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene(sceneToLoad);
		}
		else
		{
			// Application.Quit has no effect while running in the Editor.
			Application.Quit();
		}
		
		if(bannerManagment.inGameDestroyBanner == true)
		{
		}

		if(bannerManagment.fullAdMobBannerOn == true)
		{
		}
	}
}
