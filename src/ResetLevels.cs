/*
 * A click calls MadLevelProfile.Reset to reset the saved level profile.
 */
using UnityEngine;

public class ResetLevels : MonoBehaviour {

void Start()
{
}

void OnClick() {
MadLevelManager.MadLevelProfile.Reset ();
	}

}
