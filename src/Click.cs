/*
 * Handles a mouse press on this object. If clicks are enabled and it has not been clicked yet, it
 * plays a cracking sound, waits 0.1 seconds and destroys itself. A santaClick object also lowers
 * the shared santa count and raises and saves achievements. When the count reaches zero or below,
 * it triggers the santa loss.
 */
using UnityEngine;
using System.Collections;

public class Click : MonoBehaviour
{

	public bool santaClick = false;
	/// <summary>
	/// Static, so one switch enables or blocks clicks on every instance.
	/// </summary>
	public static bool turnOn = true;
	private bool clicked;
	
	private GameManager gameManager;
	// Use this for initialization
	void Start ()
	{	
		gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnMouseDown()
	{
		StartCoroutine("ClickIt");
	}



	IEnumerator ClickIt()
	{
		if(turnOn == true && !clicked)
		{
		// Set before the 0.1 second wait, so repeated presses during the delay do nothing.
		clicked = true;
		if(santaClick == true)
		{
			--GameManager.santas;	
			++gameManager.santasAchievmenz;
			SoundManager.PlaySFX("santa");
			
			gameManager.CheckAndSaveAchievments();    
			if(GameManager.santas <= 0)
			{
				gameManager.LooseWithSantas();
			}
	    }	
		SoundManager.PlaySFX("cracking");
		yield return new WaitForSeconds(0.1f);
		Destroy(gameObject);
	  }
	}

}
