/*
 * Each frame, moves this object toward targ by at most maxdist units, so its speed depends on the
 * frame rate.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour
{

	public GameObject targ;

	public float maxdist = 0.5f;
	
	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, targ.transform.position, maxdist);	
	}
}
