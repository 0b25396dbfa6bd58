using System.Collections;
using DG.Tweening;
using UnityEngine;

public class MainItemRotateSelf : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(mRotate());
    }
    IEnumerator mRotate()
    {
        while (true)
        {
            transform.DORotate(new Vector3(0,-30,45),3f);
            yield return new WaitForSeconds(3f);
            transform.DORotate(new Vector3(0,30,45),3f);
            yield return new WaitForSeconds(3f);
        }

      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
