/*
 * On touching an object tagged ExplosionBottom, spawns a copy of destrubicleObj at this position
 * and then destroys this object.
 */
using UnityEngine;

public class CherryBombAction : MonoBehaviour {
public GameObject destrubicleObj;

void Start () {
	
	}
	
	void OnCollisionEnter2D(Collision2D col){
		
		if (col.transform.tag == "ExplosionBottom")
		{
			Instantiate ( destrubicleObj, transform.position, Quaternion.identity);
			Destroy (gameObject);
		}
	}
}
