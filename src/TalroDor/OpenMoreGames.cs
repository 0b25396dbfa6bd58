/*
 * Opens a fixed web page in the browser when its click handler is called.
 */
using UnityEngine;

namespace TalroDor
{
	public class OpenMoreGames : MonoBehaviour {

		public void OnClicked ()
		{
			Application.OpenURL("http://moregames.example/");
		}

	}
}
