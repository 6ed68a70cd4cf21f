/*
 * Runs the shop screen. Start sends analytics, prepares ads and shows the stored coin balance, and
 * the buttons return to the main menu or start a screenshot share coroutine on this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopUIManager : MonoBehaviour {
    /// <summary>
    /// Uses a Unity UI Text rather than the NGUI labels of the other screens; it is private but
    /// serialized, so it is assigned in the Inspector.
    /// </summary>
    [SerializeField]
    private Text moneyBalance;
    
    public string mainMenuScene = "mainMenu";
    
    // Use this for initialization
	void Start () {
		MenuController.instance.SendGAnalyse ();
		MenuController.instance.GetAllAdsPrepare ();
        // Reads "coins" straight from SIS.DBManager each time the scene starts and shows it as,
        // e.g., "250 $".
        moneyBalance.text = SIS.DBManager.GetFunds("coins").ToString() + " $";			// fill moneybalance here!
    }
    /***************************************************************************************
     BACK TO MENU
    ***************************************************************************************/
    public void BackToMenu()                                            // go back to main menu
    {
		StartCoroutine(MenuController.instance.LoadNextMenuScene(mainMenuScene, false));
    }
    /***************************************************************************************
     SHARE BUTTONS
    ***************************************************************************************/
    public void FacebookShare()                                         // facebook share!
    {
        StartCoroutine(MenuController.instance.FacebookShareScreenshot());
    }

    public void TwitterShare()                                          // twitter share!
    {
        StartCoroutine(MenuController.instance.TwitterScreenshot());
    }

    public void AllShare()                                              // android share!
    {
        StartCoroutine(MenuController.instance.ShareScreenshot());
    }
}
