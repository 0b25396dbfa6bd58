/*
 * Reports a sprite's original texture size. A packed sprite's texture is an atlas, so its size
 * comes from the DDTextureSizeInPack prefab table, which is loaded once into a static dictionary
 * keyed by sprite. A packed sprite missing from the table gets 1280x720 or 720x1280, depending on
 * screen orientation. An unpacked sprite uses its own texture's width and height.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENLAVO
{
	public static class DDUnityUtil
	{
        public class DDTextureSize
        {
            public DDTextureSize(float w, float h)
            {
                width = w; height = h;
            }

            public float width { get; private set; }
            public float height { get; private set; }
        }

        static DDTextureSize size1280x720 = new DDTextureSize(1280, 720);
        static DDTextureSize size720x1280 = new DDTextureSize(720, 1280);
        static Dictionary<Sprite, DDTexturesSizeInPack.SpriteWithSize> allSpriteSizeInPack = null;

        static void checkAllSpriteSizeInPack()
        {
            // The dictionary is assigned before loading, so a missing prefab or component leaves
            // it empty and loading is not retried.
            if(allSpriteSizeInPack != null) { return; }
            allSpriteSizeInPack = new Dictionary<Sprite, DDTexturesSizeInPack.SpriteWithSize>();
			GameObject sizesPrefab = DDResourcesDD.Load ("DDTextureSizeInPack") as GameObject;
            if (sizesPrefab)
            {
                DDTexturesSizeInPack texturesSizeInPack = sizesPrefab.GetComponent<DDTexturesSizeInPack>();
                if (texturesSizeInPack && texturesSizeInPack.mTexturesSizeInPack != null)
                {
                    foreach (DDTexturesSizeInPack.SpriteWithSize spriteWithSize in texturesSizeInPack.mTexturesSizeInPack)
                    {
                        // Add throws on a duplicate or null sprite entry, which stops the rest of
                        // the table from loading.
                        allSpriteSizeInPack.Add(spriteWithSize.mSprite, spriteWithSize);
                    }
                }
            }
        }

        public static DDTextureSize GetSpriteUnpackTexturSize(Sprite sp)
        {
            if (sp.packed)
            {
                checkAllSpriteSizeInPack();
                DDTexturesSizeInPack.SpriteWithSize spriteswithsize;
                if (allSpriteSizeInPack.TryGetValue(sp, out spriteswithsize))
                {
                    return new DDTextureSize(spriteswithsize.textureWidth, spriteswithsize.textureHeight);
                }
                else
                {
                    // Landscape screens such as 1920x1080 get the shared 1280x720 instance, while
                    // square or portrait screens get 720x1280.
                    if (Screen.width > Screen.height) { return size1280x720; } else { return size720x1280; }
                }
            }
            return new DDTextureSize(sp.texture.width, sp.texture.height);
        }

    }

}// namespace
