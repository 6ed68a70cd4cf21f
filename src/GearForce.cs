/*
 * Drives the body right with a constant force and drops that force past x 2; at or left of x -2.69
 * it also applies torque.
 */
using UnityEngine;

public class GearForce : MonoBehaviour {

	Vector3 torque;

	// Use this for initialization
	void Start () {
		torque.x = 4;
		torque.y = Random.Range(0, 0);
		torque.z = Random.Range(0, 0); 

		GetComponent<ConstantForce>().force = torque;
	
	}
	
	// Update is called once per frame
	void Update () {

		if(transform.position.x <= -2.69f)
		{
			// Integer Random.Range excludes its maximum, so the factor is -1 or 0: a rightward
			// push or none.
			GetComponent<Rigidbody>().AddForce (-Vector3.right * Random.Range(-1,1));

			GetComponent<ConstantForce>().torque = torque;
		}
		if(transform.position.x >= 2)
		{
			GetComponent<ConstantForce>().force = Vector3.zero;
		}
	}
}
