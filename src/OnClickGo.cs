/*
 * On click, either loads the scene named in loadScene or, when quitBtn is set, quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnClickGo : MonoBehaviour
{
        public bool fullAdMobBannerOn;
        public bool fullMoreAppsOn;
        public bool fullChartboostOn;
        public string loadScene;
        public bool quitBtn;

        void Awake()
        {
        }

        void OnClick()
        {

                // Exactly one of the two branches runs per click. When quitBtn is false, loadScene
                // must name a scene included in the build settings, or LoadScene fails.
                if (quitBtn == false)
                {
                        SceneManager.LoadScene(loadScene);
                }
                else
                {
                        // Application.Quit does nothing while running inside the Unity editor.
                        Application.Quit();
                }
                if (fullAdMobBannerOn == true)
                {
                        
                }
                if (fullChartboostOn == true)
                {
                        
                }
                if (fullMoreAppsOn == true)
                {
                       
                }

        }
}
