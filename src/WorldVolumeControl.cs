/*
 * Sets the global sound volume to full or silent from a UIToggle state, inverting it when isLoud
 * is set, then refreshes the parent UIPanel.
 */
using UnityEngine;

public class WorldVolumeControl : MonoBehaviour
{
	
	public GameObject target;
	public bool isLoud = false;
	
	public void ToggleVolume (bool state)
	{

			if (state == true)
			{
				 SoundManager.SetVolume(1);
			}
			else if (state == false)
			{
				 SoundManager.SetVolume(0.0f);
			}
	}

	void OnEnable ()
	{
		UIToggle cb = GetComponent<UIToggle>();
		// Applies the toggle's current state on enable, so the volume matches it at once.
		if (cb != null) OnActivate(cb.value);
	}
	
	void OnActivate (bool isActivate)
	{
		// Example: with isLoud true and the toggle on, ToggleVolume gets false and the volume
		// becomes 0.
		if (target != null) ToggleVolume(isLoud ? !isActivate : isActivate);
		UIPanel pan = NGUITools.FindInParents<UIPanel>(target);
		if (pan != null) pan.Refresh();
	}
}
