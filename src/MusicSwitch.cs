/*
 * Each click toggles the AudioSource on the scene object named musicplayer, stopping or playing it
 * and swapping which of the two textures is shown.
 */
using UnityEngine;

public class MusicSwitch : MonoBehaviour {

public UITexture textureOn;
public UITexture textureoff;

public bool turnedoff;

private GameObject musicplayer;

void Start()
{
// The object is looked up once here, so OnClick needs an object named musicplayer to exist when
// this component starts.
musicplayer = GameObject.Find ("musicplayer");
}

void OnClick(){


if (turnedoff == false)
{
turnedoff = true;
textureoff.enabled = true;
textureOn.enabled = false;
musicplayer.GetComponent<AudioSource>().Stop();
}

else if (turnedoff == true)
{
turnedoff = false;
textureoff.enabled = false;
textureOn.enabled = true;
musicplayer.GetComponent<AudioSource>().Play();
}

	}


}
