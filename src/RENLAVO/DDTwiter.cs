/*
 * Opens a fixed social media profile URL through Application.OpenURL.
 */
using UnityEngine;

namespace RENLAVO
{
	public class DDTwiter
	{
		private DDTwiter()
		{
		}

		public static void OpenTwitterPage()
		{
			Application.OpenURL("https://twitter.com/examplestudio");
		}
	}
}
