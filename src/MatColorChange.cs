using UnityEngine;

public class MatColorChange : MonoBehaviour {

	public Color   kugelColor;				
	public Material mainColor;
	
    // Use this script for change ball color for level
	void Start () {
		mainColor.color = kugelColor;
	}
}
