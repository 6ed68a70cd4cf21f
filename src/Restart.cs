/*
 * A GUITexture button that swaps between two textures on hover and reloads the current level
 * through MadLevelManager when pressed.
 */
using UnityEngine;

public class Restart : MonoBehaviour {
public Texture2D textura;
public Texture2D texturaover;

	void OnMouseOver() {
		GetComponent<GUITexture>().texture = texturaover;
	}

	void OnMouseExit() {
		GetComponent<GUITexture>().texture = textura;
	}

	void OnMouseDown() {
		MadLevelManager.MadLevel.ReloadCurrent ();
	}
}
