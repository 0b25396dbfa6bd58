/*
 * On start, fades the Image of objects named daoju1 or daoju2, and the Text of any other object,
 * to zero alpha over 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class shopItemFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if(transform.name == "daoju1" || transform.name == "daoju2")
        {
            transform.GetComponent<Image>().DOFade(0, 2f);
        }
        else
        {
            transform.GetComponent<Text>().DOFade(0, 2f);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
