/*
 * Extensions that set a button's label on the first Text found in its hierarchy, and that get a
 * sprite's unpacked texture size from DDUnityUtil.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public static class __DDUGUIExtension
    {
        public static void ddexSetButtonText(this Button button, string text)
        {
            button.GetComponentInChildren<Text>().text = text;
        }
    }

    public static class __DDSpriteOriginTextureExtension
    {
        public static RENLAVO.DDUnityUtil.DDTextureSize ddexOriginTextureSize(this Sprite sp)
        {
            return DDUnityUtil.GetSpriteUnpackTexturSize(sp);
        }
    }
}
