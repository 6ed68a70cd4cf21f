/*
 * Destroys this object half a second after its ParticleSystem's duration has run.
 */
using UnityEngine;

public class ParticelDestroyer : MonoBehaviour {
private float playTime;

void Start()
{
playTime = GetComponent<ParticleSystem> ().duration;
	Destroy(gameObject,playTime+0.5f);
}

}
