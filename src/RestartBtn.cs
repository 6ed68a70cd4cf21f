/*
 * On click, reloads the current level through MadLevelManager.
 */
using UnityEngine;

public class RestartBtn : MonoBehaviour
{

	void OnClick ()
	{
		MadLevelManager.MadLevel.ReloadCurrent();
	}

}
