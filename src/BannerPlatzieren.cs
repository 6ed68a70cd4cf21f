/*
 * Serializable group of three independent flags named for top positions; nothing here makes them
 * exclusive.
 */
using UnityEngine;

[System.Serializable]
public class BannerPlatzieren
{
	public bool topLeft;		
	public bool topCenter;		
	public bool topRight;
}
