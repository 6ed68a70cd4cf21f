/*
 * A GUITexture button that shows texturaover while hovered and textura otherwise, and loads the
 * scene at build index 2 when pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour
{

        public Texture2D textura;
        public Texture2D texturaover;

        void OnMouseOver()
        {
                GetComponent<GUITexture>().texture = texturaover;
        }

        void OnMouseExit()
        {
                GetComponent<GUITexture>().texture = textura;
        }

        void OnMouseDown()
        {
                // The index follows the scene order in the build settings, so reordering scenes
                // there changes which one opens.
                SceneManager.LoadScene(2);
        }
}
