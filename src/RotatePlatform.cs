using UnityEngine;

public class RotatePlatform : MonoBehaviour {
	public static bool isCheatingRotatePlatform;
}
