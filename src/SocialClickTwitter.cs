/*
 * Opens the address in productWebPage with the default handler on click.
 */
using UnityEngine;

public class SocialClickTwitter : MonoBehaviour
{
		public string productWebPage;

		void OnClick() 
		{
		Application.OpenURL(productWebPage);
		}
}
