/*
 * A saved asset holding share-button options, with a fixed asset folder and name.
 */
using UnityEngine;

namespace TalroDor.SharingSystem
{
	public class ShareSettings : ScriptableObject
	{	
		static public readonly string PATH = "Assets/_TalroDor/Very_Simple_Share/";
		static public readonly string NAME = "ShareSettings";

		/// <summary>
		/// Joins the fields, giving "Assets/_TalroDor/Very_Simple_Share/ShareSettings.asset".
		/// </summary>
		static private string PathToAsset
		{
			get { return PATH + NAME + ".asset"; }
		}	

		public ButtonShareState state;
		public bool isShareFoldoutOpened;
		public bool androidForceSDCardPermission = true;
		public bool showButtonShareWhenSceneRestartIfScreenshotAvailable = true;
	}

}
