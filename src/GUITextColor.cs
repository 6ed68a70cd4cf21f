using UnityEngine;

public class GUITextColor : MonoBehaviour
{
	/// <summary>
	/// Color channels run from 0 to 1, so values above 1 are clamped when the colour is displayed.
	/// </summary>
	public Color color = new Color(10f,128f,166f,255f);

	void Update () 
	{
		GetComponent<GUIText>().material.color = color;
	}
}
