/*
 * Loads assets from Resources while letting a prefab stand in for an image: when the path resolves
 * to a GameObject carrying this component, its mSprite or mTexture is returned instead of the
 * prefab. Otherwise the plain Resources result is returned. Inside namespace DD, the Resources
 * class below shares UnityEngine's name and marks its Load members as compile errors that point to
 * these methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
namespace RENLAVO
{
	/// <summary>
	///  只能用在预置对象下,挂到预置的根节点上 (Object.Load(path, System.Type aType)，当获取纹理时，是可以获取到纹理，当获取Sprite时候，同样可以获取到纹理，可能是Unity的API)
	/// 也兼容以下的用法解压，用file 格式的png，通过此加载，提取纹理再转为为Sprite对象
	///		DDGlobal.LoadTextureAsset 中已经兼容此代码
	/// </summary>
	public class DDResourcesDD : MonoBehaviour {
		/// <summary>
		///  加载的图片可为texture,sprite
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static UnityEngine.Object Load(string path)
		{
			// The untyped overload only ever swaps in mTexture, never mSprite; if the component
			// has no texture, it logs an error and returns the prefab itself.
			UnityEngine.Object res = UnityEngine.Resources.Load(path);
			if (res && res is GameObject)
			{
				GameObject gameObject = res as GameObject;
				DDResourcesDD mono = gameObject.GetComponent<DDResourcesDD>();
				if (mono)
				{
					if (mono.mTexture) {
						return mono.mTexture;
					}
					else
					{
						DDLog.LogError1("出错了, res.mResourcesObject == null", path, gameObject);
					}
				}
			}
			return res;
		}

		public static UnityEngine.Object Load(string path, System.Type aType)
		{
			UnityEngine.GameObject res = UnityEngine.Resources.Load<UnityEngine.GameObject>(path);
			if (res)
			{
				DDResourcesDD mono = res.GetComponent<DDResourcesDD>();
				if (mono)
				{
					// mSprite is tried before mTexture. If the component exists but neither
					// matches the requested type, null is returned without falling back to a plain
					// load.
					if (mono.mSprite && aType.IsAssignableFrom(mono.mSprite.GetType()))
					{
						return mono.mSprite;
					}
					if (mono.mTexture && aType.IsAssignableFrom(mono.mTexture.GetType()))
					{
						return mono.mTexture;
					}
					return null;
				}
				else
				{
					// A prefab without this component is returned only when the requested type
					// accepts a GameObject.
					if (aType.IsAssignableFrom(res.GetType()))
					{
						return res;
					}
				}
			}
			// Otherwise the path is loaded again with the requested type, which covers textures
			// and sprites stored directly in Resources.
			return UnityEngine.Resources.Load(path, aType);
		}

		public static T Load<T>(string path) where T : UnityEngine.Object
		{
			UnityEngine.GameObject res = UnityEngine.Resources.Load<UnityEngine.GameObject>(path);
			if (res)
			{
				DDResourcesDD mono = res.GetComponent<DDResourcesDD>();
				if (mono) {
					if (mono.mSprite && typeof(T).IsAssignableFrom(mono.mSprite.GetType()))
					{
						return mono.mSprite as T;
					}
					if (mono.mTexture && typeof(T).IsAssignableFrom(mono.mTexture.GetType()))
					{
						return mono.mTexture as T;
					}
					return null;
				}
				else
				{
					// Follows the same order as the overload above: sprite, then texture, then the
					// bare prefab, then a plain typed load.
					if (res is T)
					{
						return res as T;
					}
				}
			}
			return UnityEngine.Resources.Load<T>(path);
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Resources.FindObjectsOfTypeAll<T>();
		}

		public Texture mTexture;
		public Sprite mSprite;
	}

	public class Resources
	{
		[Obsolete("需使用DDResourcesDD.Load(...)代替Resources .Load(...)", true)]
		public UnityEngine.Object Load(string pathInResources)
		{
			return null;
		}

		[Obsolete("需使用DDResourcesDD.Load<T>(...)代替Resources .Load<T>(...)", true)]
		public T Load<T>(string pathInResources) where T : UnityEngine.Object
		{
			return null;
		}
	}
}
