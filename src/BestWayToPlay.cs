/*
 * Serializable settings: removePause, limited to 0.5–2.5 by the Inspector slider, plus a
 * GameObject reference.
 */
using UnityEngine;

[System.Serializable]
public class BestWayToPlay
{
	[Range(0.5f,2.5f)]
	public float removePause;
	public GameObject santa;
}
