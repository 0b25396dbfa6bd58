/*
 * Objects tagged "mainitem" swing endlessly between two rotations; any other object snaps to 90
 * degrees about X and then eases back to zero over two seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MainTittleAnimation1 : MonoBehaviour
{



	void Start()
	{

		if (transform.tag == "mainitem")
		{
			StartCoroutine(mRotate());

		}
		else
		{
			// A zero-duration tween applies the start angle at once, so the following tween
			// animates from it.
			transform.DORotate(new Vector3(90, 0, 0), 0).SetEase(Ease.OutBack, 1f, 0f);
			transform.DORotate(new Vector3(0, 0, 0), 2).SetEase(Ease.OutBack, 1f, 0f);
		}


	}
	IEnumerator mRotate()
	{
		while (true)
		{

			transform.DORotate(new Vector3(0f, -120, -90), 2f).SetEase(Ease.OutBack, 1f, 0f);
			// Waiting 3 seconds after a 2-second tween leaves a one-second pause at each end of
			// the swing.
			yield return new WaitForSeconds(3);
			transform.DORotate(new Vector3(0f, -60, -90), 2f).SetEase(Ease.OutBack, 1f, 0f);
			yield return new WaitForSeconds(3);
		}
	}

	void Update()
	{
	}

}
