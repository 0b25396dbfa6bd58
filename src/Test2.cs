/*
 * Logs one fixed message through DDLog when the component starts. Update does nothing.
 */
using UnityEngine;

using UnityEngine.UI;

using RENLAVO;

using DG.Tweening;


public class Test2 : MonoBehaviour
{
    // Use this for initialization
	void Start () {
        DDLog.Log("JJJ");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   
}
