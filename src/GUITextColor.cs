/*
 * Reapplies color to the GUIText material every frame; the default is opaque RGB 10,128,166.
 */
using UnityEngine;

public class GUITextColor : MonoBehaviour
{
	public Color color = new Color(10f/255f,128f/255f,166f/255f,1f);

	void Update () 
	{
		GetComponent<GUIText>().material.color = color;
	}
}
