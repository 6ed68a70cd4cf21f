/*
 * Ties two sliders, found by object name, to music and effects volume. Start loads the saved
 * values, using the static fields as defaults, and sets the sound manager's maximum music volume.
 * Update then pushes both slider values into SoundManager and PlayerPrefs every frame.
 */
using UnityEngine;

public class VolumeSlideCOntrol : MonoBehaviour
{
	private UISlider musicslider;
	private UISlider sfxslider;

	/// <summary>
	/// Static defaults shared by all instances, used when no saved volume exists.
	/// </summary>
	public static float musicVolVal;

	public float maxMusicVolVal;

	public static float sfxVolVal;

	void Start () 
	{
		musicslider = GameObject.Find("Music_Control").GetComponent<UISlider>();
		sfxslider = GameObject.Find("SFX_Control").GetComponent<UISlider>();

		musicslider.value = musicVolVal;
		sfxslider.value = sfxVolVal;

		SoundManager.Instance.maxMusicVolume = maxMusicVolVal;


		// These replace the values set just above, so the statics only matter when no key is
		// saved.
		musicslider.value = PlayerPrefs.GetFloat("MusicVol", musicVolVal);
		sfxslider.value = PlayerPrefs.GetFloat("SfxVol", sfxVolVal);
	}
	

	void Update () 
	{
		OnSliderChangeMusic();
		OnSliderChangeSFX();
	}

	void OnSliderChangeMusic() 
	{
		if(musicslider)
		{
			SoundManager.SetVolumeMusic(musicslider.value);
			PlayerPrefs.SetFloat("MusicVol", musicslider.value);
		}
	}

	void OnSliderChangeSFX() 
	{
		if(sfxslider)
		{
			SoundManager.SetVolumeSFX(sfxslider.value);
			PlayerPrefs.SetFloat("SfxVol", sfxslider.value);
		}
	}
}
