/*
 * Holds one Texture2D reference, set in the Inspector or by other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextureContainer : MonoBehaviour {

	public Texture2D texture;
	
}
