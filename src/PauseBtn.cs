/*
 * On click, freezes time by setting the time scale to zero and shows the pause screen.
 */
using UnityEngine;

public class PauseBtn : MonoBehaviour
{
	public GameObject pauseScreen;
	public Transform interfaceBG;

	void OnClick()
	{
		Time.timeScale = 0f;
		pauseScreen.SetActive(true);
	}
}
