/*
 * Lets other code replace the screenshot caption by writing to the Text component on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TalroDor.SharingSystem
{
	/*
	 * 	This script is used to display a text when a screenshot's being taken.
	 * 	It lets you ask your users to download your game/app through the game.
	 * 	Just replace the title / game desc or even put your website adress below.
	 * 	The ideal should be about 10~ lines so it isn't too empty but not too high either.
	 */

	public class TextToDisplayOnTheScreenshot : MonoBehaviour 
	{	

		public void SetTextToDisplayOnTheScreenshot(string text)
		{
			// A Text component must be on this object. Without one, setting .text throws.
			this.GetComponent<Text>().text = text;		
		}

	}
}
