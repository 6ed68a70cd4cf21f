/*
 * On click, loads the next Level-type entry through MadLevelManager. When no next level exists, it
 * loads the scene named Congratulation instead.
 */
using UnityEngine;

public class NextLevelBtn : MonoBehaviour
{
	public bool cbBannerOn;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	void OnClick()
	{
		if(MadLevelManager.MadLevel.HasNext(MadLevelManager.MadLevel.Type.Level))
		{
			MadLevelManager.MadLevel.LoadNext(MadLevelManager.MadLevel.Type.Level);
		}
		else
		{
			MadLevelManager.MadLevel.LoadLevelByName("Congratulation");
		}
	}
}
