/*
 * Sets default music and effect volumes when none are saved, and keeps this object across scene
 * loads.
 */
using UnityEngine;

public class LoadMusicSaveData : MonoBehaviour {

    void Start() {

        if (!PlayerPrefs.HasKey("MusicVol")){
            VolumeSlideCOntrol.musicVolVal = 0.05f;
        }

        if (!PlayerPrefs.HasKey("SfxVol")){
            VolumeSlideCOntrol.sfxVolVal = 0.7f;
        }

        DontDestroyOnLoad(this);
    }
}
