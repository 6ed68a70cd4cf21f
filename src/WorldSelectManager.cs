/*
 * Runs the world selection screen. On Start it sends analytics, prepares ads and fills four labels
 * with acquired/available star counts, one per world group. All of these calls go through the
 * shared MenuController.instance. Its public methods pass scene loading, delete-confirmation board
 * animation, save deletion and sharing on to that same object, and the coroutine results run on
 * this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldSelectManager : MonoBehaviour {

//Menuscenevariablen der jeweiligen Welten
public string mainMenuScene;
public string loadLevelSelect2013;
public string loadLevelSelect2014; 
public string loadLevelSelect2015;
public string loadLevelSelect2016;
//Welt Stern-Varibaen
public UILabel starCollectedWorld2013;
public UILabel starCollectedWorld2014;
public UILabel starCollectedWorld2015;
public UILabel starCollectedWorld2016;

/// <summary>
/// The same tween is passed to the open, discard and delete methods, so all three act on one
/// confirmation board.
/// </summary>
public TweenPosition deleteAni;

//Namen der Welten-Varibaen
public string worldGroup2013;
public string worldGroup2014;
public string worldGroup2015;
public string worldGroup2016;

private int collectedStars;
private int avaibleStars;

/// <summary>
/// MenuController.instance must already be set when Start runs, because all three calls read it.
/// </summary>
void Start () {
		MenuController.instance.SendGAnalyse ();
		MenuController.instance.GetAllAdsPrepare ();
		CheckStarsStatus ();
}
private void CheckStarsStatus ()
{
		// Each label has the form acquired/available; for example, 12 acquired of 30 shows
		// "12/30". Both counts come from the worldGroup string, so that string must match the
		// group name MenuController counts by.
		starCollectedWorld2013.text = MenuController.instance.CountAcquiredStars (worldGroup2013).ToString () + "/"+MenuController.instance.CountAvailableStars(worldGroup2013).ToString(); //Wird jedesmal beim Anzeigen des Worldselectscreen neu geholt
		starCollectedWorld2014.text = MenuController.instance.CountAcquiredStars (worldGroup2014).ToString () + "/"+MenuController.instance.CountAvailableStars(worldGroup2014).ToString(); //Wird jedesmal beim Anzeigen des Worldselectscreen neu geholt
		starCollectedWorld2015.text = MenuController.instance.CountAcquiredStars (worldGroup2015).ToString () + "/"+MenuController.instance.CountAvailableStars(worldGroup2015).ToString(); //Wird jedesmal beim Anzeigen des Worldselectscreen neu geholt
		starCollectedWorld2016.text = MenuController.instance.CountAcquiredStars (worldGroup2016).ToString ()+ "/"+MenuController.instance.CountAvailableStars(worldGroup2016).ToString() ; //Wird jedesmal beim Anzeigen des Worldselectscreen neu geholt
		
}

/// <summary>
/// The four LoadWorld methods differ only in the scene name and all pass true, while BackToMenuBtn
/// passes false.
/// </summary>
public void LoadWorld2013 ()
{
		StartCoroutine (MenuController.instance.LoadNextMenuScene (loadLevelSelect2013, true));
}
public void LoadWorld2014 ()
{
		StartCoroutine (MenuController.instance.LoadNextMenuScene (loadLevelSelect2014, true));
}
public void LoadWorld2015 ()
{
		StartCoroutine (MenuController.instance.LoadNextMenuScene (loadLevelSelect2015, true));
}
public void LoadWorld2016 ()
{
		StartCoroutine (MenuController.instance.LoadNextMenuScene (loadLevelSelect2016, true));
}

public void BackToMenuBtn ()
{
		StartCoroutine (MenuController.instance.LoadNextMenuScene (mainMenuScene, false));
}


public void OpenDeleteQuestion ()
{
		MenuController.instance.OpenAnimationBoard (deleteAni);
}
public void DiscardDeleteQuestion ()
{
		MenuController.instance.CloseAnimationBoard (deleteAni);
}
/// <summary>
/// Saved games are deleted first. Then the board is closed through DiscardCloseApp with the same
/// deleteAni used to open it.
/// </summary>
public void DeleteSaveGames ()
{
		MenuController.instance.DeleteSavedGames ();
		MenuController.instance.DiscardCloseApp (deleteAni);
}

/// <summary>
/// The Facebook, Twitter and generic share actions run as coroutines on this component, while
/// Google Plus is a plain call.
/// </summary>
public void FacebookShareBtn ()
{
		StartCoroutine (MenuController.instance.FacebookShareScreenshot ());
}

public void GoogleShareBtn ()
{
		MenuController.instance.OpenGooglePlus ();
}

public void TwitterShareBtn ()
{
		StartCoroutine (MenuController.instance.TwitterScreenshot ());
}

public void ShareBtn ()
{
		StartCoroutine (MenuController.instance.ShareScreenshot ());
}
}
