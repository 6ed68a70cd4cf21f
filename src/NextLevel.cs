/*
 * A GUITexture button that shows texturaover while hovered and textura otherwise. When pressed, it
 * loads the next level of type Level through MadLevelManager, or the Congratulation scene when
 * there is no next level.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {
public Texture2D textura;
public Texture2D texturaover;

public bool admobInterstital;
public bool chartboostBanner;
public bool playAdsBanner;




void Start() {
	
	if (playAdsBanner == true)
	{
	
	}
}


	void OnMouseOver() {
		GetComponent<GUITexture>().texture = texturaover;
	}

	void OnMouseExit() {
		GetComponent<GUITexture>().texture = textura;
	}

	void OnMouseDown() {
		// Only levels of type Level count here, so on the last one the else branch runs.
		if (MadLevelManager.MadLevel.HasNext (MadLevelManager.MadLevel.Type.Level))
		{
			MadLevelManager.MadLevel.LoadNext (MadLevelManager.MadLevel.Type.Level);
		}
		else
		{
			MadLevelManager.MadLevel.LoadLevelByName("Congratulation");
		}
		if (admobInterstital == true)
		{

		}
		if (playAdsBanner == true)
		{

		}
	}
}
