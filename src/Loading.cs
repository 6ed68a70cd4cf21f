/*
 * Shows a loading bar for five seconds, then loads the scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Loading : MonoBehaviour {

    public UIProgressBar loadingBar;
    
    void Start () {
        StartCoroutine("Load");
    }
    
    void Update () {
        // At 0.2 per second the bar fills in five seconds, matching the wait in Load.
        loadingBar.value += 0.2f * Time.deltaTime;
    }
    
    IEnumerator Load() {
        // Demo dauert ca. 5 sec.
        yield return new WaitForSeconds(5f);
        // Startmenü
        SceneManager.LoadScene(2);
    }
}
