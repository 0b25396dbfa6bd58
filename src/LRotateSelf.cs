/*
 * After a half-second delay, rocks the object forever between Y rotations of -10 and 10, with Z
 * held at 30. Each 3-second wait matches its tween's length, so each swing finishes before the
 * next starts.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
//摇摆
public class LRotateSelf : MonoBehaviour{

	//X轴
	private float rotationSpeedX;
	//Y轴
	private float rotationSpeedY;
	//Z轴
	private float rotationSpeedZ =90;

	void Start () 
	{
		StartCoroutine (mRotate ());
	}

	void Update () 
	{
	}
	private IEnumerator mRotate()
	{
		yield return new WaitForSeconds (0.5f);
		while (true) {
			transform.DORotate (new Vector3 (0, -10, 30), 3, RotateMode.Fast);
			yield return new WaitForSeconds (3);
			transform.DORotate (new Vector3 (0, 10, 30), 3, RotateMode.Fast);
			yield return new WaitForSeconds (3);
		}
	}
	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "daoju") {
		}
	}
}
