/*
 * shakeCamera starts a shakeTime countdown on the last instance to wake; until it ends, Update
 * jitters the local x and y around the Awake position.
 */
using UnityEngine;

/// <summary>
/// 炸弹爆炸时摄像机震动（放在摄像机上）
/// </summary>
public class ShakeCamera : MonoBehaviour
{
	private static ShakeCamera _instance;
	public float shakeTime = 0.3f;
	public float shakeAmount = 0.1f;
	private float time;
	private Vector3 pos;

	void Awake()
	{
		_instance = this;
		pos = transform.localPosition;
	}

	public static void shakeCamera()
	{
		if (_instance != null)
		{
			_instance.time = _instance.shakeTime;
		}
	}

	void Update()
	{
		if (time > 0)
		{
			time -= Time.deltaTime;
			// The frame that ends the countdown puts the position back at pos exactly.
			transform.localPosition = time > 0 ? pos + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0) : pos;
		}
	}
}
