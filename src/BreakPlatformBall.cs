/*
 * On hitting an object tagged BreakPlatform, turns off that object's Rigidbody2D kinematic flag so
 * physics moves it.
 */
using UnityEngine;

public class BreakPlatformBall : MonoBehaviour {

void Start () {
	}

	void  OnCollisionEnter2D(Collision2D col)
	{
	
		if (col.gameObject.tag == "BreakPlatform")
		{
			
			Rigidbody2D rigi = col.gameObject.GetComponent<Rigidbody2D>();
			rigi.isKinematic = false;
				}
	}
}
