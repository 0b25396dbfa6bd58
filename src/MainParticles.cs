/*
 * Moves this object back and forth along the world X axis for as long as it exists; each leg is an
 * 8-second DOTween move and the coroutine waits 8 seconds before starting the next, so the legs
 * never overlap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MainParticles : MonoBehaviour
{
	public Text Screentext;

	void Start()
	{
		StartCoroutine(parTimer());
	}

	void Update()
	{
	}


	IEnumerator parTimer()
	{
		bool isMove = true;
		while (isMove)
		{

			transform.DOMoveX(13.25f, 8);
			yield return new WaitForSeconds(8);
			transform.DOMoveX(-12.97f, 8);
			yield return new WaitForSeconds(8);
		}
	}
}
