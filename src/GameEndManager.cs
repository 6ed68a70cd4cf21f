/*
 * Backs the end-of-game screen: Start prepares ads through MenuController, and each button
 * forwards to it, either loading the main menu scene or sharing, with screenshot shares run as
 * coroutines on this component.
 */
using UnityEngine;

public class GameEndManager : MonoBehaviour {

	public string mainMenu;

    // Use this for initialization
	void Start () {
		MenuController.instance.GetAllAdsPrepare ();
	}

	public void LoadMainMenu(){
		StartCoroutine(MenuController.instance.LoadNextMenuScene(mainMenu, false));
	}

	public void FacebookShare(){                                                // share fb
		StartCoroutine(MenuController.instance.FacebookShareScreenshot ());
	}

	public void TwitterShare(){                                                 // share twitter
		StartCoroutine(MenuController.instance.TwitterScreenshot ());
	}

	public void Share(){
		MenuController.instance.ShareWithAllText ();
	}
}
