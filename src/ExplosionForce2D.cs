using UnityEngine;

public class ExplosionForce2D : MonoBehaviour
{

	public Transform snowman;
	public float Power = 7f;
	public float Radius = 3f;
	
	void Start()
	{
		snowman = GameObject.Find("Snowman_Blackhat").transform;

	}
	
	
	void FixedUpdate()
	{
		//if there is no snowman then add no explosion
		if (snowman == null) 
		{
			return;
		}
		
		//only use the explosion while the snowman is in contact
		if (SnowmanExplodeAction.snowmanContact == true) 
		{
			// Power is scaled by 100, so the default 7 pushes with 700 from the snowman's
			// position.
			SnowmanExplodeAction.AddExplosionForce (GetComponent<Rigidbody2D>(), (Power * 100.0f), snowman.position, Radius);
		}
	}


}
