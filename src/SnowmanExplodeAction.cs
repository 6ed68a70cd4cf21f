using UnityEngine;
using System.Collections;

public class SnowmanExplodeAction : MonoBehaviour {
public GameObject snowGlobe;
public Rigidbody2D snowman;

[Header ("Wie lange der Schneemann die Explosion auslöst")]
public float contactTime = 0.5f;

public static bool snowmanContact;

public void StartSnowmanAction() {
		StartCoroutine (SnowmanActionLoop ());
	}
	IEnumerator SnowmanActionLoop() {
		// Die Schneekugel bricht, der Schneemann bekommt eigene Physik.
		Destroy (snowGlobe);
		snowman.isKinematic = false;
		snowmanContact = true;
		yield return new WaitForSeconds (contactTime);
		snowmanContact = false;
	}

	// Pushes the body away from position; the force falls linearly from full at the centre to
	// nothing at radius.
	public static void AddExplosionForce(Rigidbody2D body, float explosionForce, Vector3 explosionPosition, float explosionRadius) {
		Vector3 dir = body.transform.position - explosionPosition;
		float distance = dir.magnitude;
		if (distance >= explosionRadius) {
			return;
		}
		body.AddForce (dir.normalized * (explosionForce * (1 - distance / explosionRadius)));
	}
}
