/*
 * In play mode, on Start, passes this object's scene and mIsChangeZ to
 * DDLayerMask.SetPopupSceneLayer.
 */
using UnityEngine;

namespace RENLAVO
{
public class DDPopupSetup : MonoBehaviour {
	public bool mIsChangeZ;
	// Use this for initialization
	void Start () {
		if(Application.isPlaying){
			DDLayerMask.SetPopupSceneLayer(this.gameObject.scene, mIsChangeZ);
		}
	}
}
}
