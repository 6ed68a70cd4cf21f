/*
 * Resumes from pause. It restores normal time, re-enables the interface and background tweens,
 * rewinds them to their start and hides the pause screen.
 */
using UnityEngine;

public class CloseBtn : MonoBehaviour
{
	public GameObject pauseScreen;

	void OnClick()
	{
		Time.timeScale = 1;
		GameObject.Find("Interface_BG").GetComponent<TweenPosition>().enabled = true;
		GameObject.Find("Black_BG").GetComponent<TweenAlpha>().enabled = true;

		GameObject.Find("Interface_BG").GetComponent<TweenPosition>().ResetToBeginning();
		GameObject.Find("Black_BG").GetComponent<TweenAlpha>().ResetToBeginning();
		pauseScreen.SetActive(false);
	}
}
