/*
 * Spins the object about z in 45-degree steps, each a 0.5 s linear tween, for a steady 90 degrees
 * per second while isrotate stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LevelItemRotate : MonoBehaviour {
    // Use this for initialization
    bool isrotate = true;
	void Start () {
        StartCoroutine(ItemRotate());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator ItemRotate()
    {
        int rot = 0;
        while (isrotate){
            transform.DORotate(new Vector3(0, 0, rot), 0.5f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.5f);
            rot += 45;
        }
        
    }
}
