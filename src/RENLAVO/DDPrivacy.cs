/*
 * Adds a Privacy Policy text button that opens the policy page in the browser. The button is
 * parented to the first Canvas found outside the DontDestroyOnLoad scene, and null is returned
 * when no such Canvas exists. x and y are screen fractions passed to DDPositionAt, so the defaults
 * place the button centred near the bottom.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	
	public class DDPrivacy
	{
		static Action mk;

        /// <param name="fontSize"></param>
        /// <param name="x">点的位置百分比，不考虑画布缩放</param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static Button Show(int fontSize = 42, float x = 0.5f, float y = 0.05f)
        {
            Canvas[] canvass = GameObject.FindObjectsOfType<Canvas>();
            foreach (Canvas c in canvass)
            {
				
				// Objects kept with DontDestroyOnLoad report this scene name, which is how
				// persistent canvases are skipped.
				if (c.gameObject.scene.name == "DontDestroyOnLoad")
				{
					continue;
				}
                Button btn = DDFont.CreateUITextButton("Privacy Policy", fontSize, ()=> {
                    Application.OpenURL("https://www.studio.example/privacypolicy.html");
                }, "myPrivacyPolicy");
                btn.transform.SetParent(c.transform, false);
                btn.transform.position = DDPositionAt.getPositionAtDivice100考虑刘海广告条(x, y, true);
                return btn;
            }
            return null;
        }
	}
}
