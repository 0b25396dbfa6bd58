/*
 * Serialized table pairing sprites with their original texture width and height, read by
 * DDUnityUtil for packed sprites.
 */
using UnityEngine;

namespace RENLAVO
{
	public class DDTexturesSizeInPack : MonoBehaviour
	{
		[System.Serializable]
		public struct SpriteWithSize
		{
            public Sprite mSprite;
            public int textureWidth;
            public int textureHeight;
        }

        public SpriteWithSize[] mTexturesSizeInPack;
    }
}
