using UnityEngine;

public class SunDigger : MonoBehaviour {
	public static bool cheatACIson;
}
