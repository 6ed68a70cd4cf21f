using UnityEngine;
using System;
using System.Collections;

public class CandyCaneAction : MonoBehaviour {
public Rigidbody2D candyCane;


[Header ("Stelle die Geschwindigkeit der Drehung ein!")]
[Range (-20f, 20f)]
[Tooltip("NegativWert (Dreht Links) PositivWert (Dreht Rechts)")]
public float rotSpeed;
private bool candyCaneActionOn;
	
void Start () {
	}
	
void FixedUpdate () {
	if (candyCaneActionOn == true)
	{
			// The cane stays non-kinematic after the spin ends.
			candyCane.isKinematic = false;
			// Torque is negated, so a positive rotSpeed turns clockwise (right), as the tooltip
			// says.
			candyCane.AddTorque (-rotSpeed, ForceMode2D.Force);
	}
	}
public void StartCandyCaneAction() {
		// A new call restarts the 3.5 s timer, so an earlier timer cannot end a later spin early.
		StopAllCoroutines ();
		StartCoroutine (CandyCaneActionLoop ());
	}
	IEnumerator CandyCaneActionLoop() {
		candyCaneActionOn = true;
		yield return new WaitForSeconds (3.5f);
		candyCaneActionOn = false;
	}
}
