/*
 * Swings the object about y between 70 and 110 degrees, taking three seconds each way. leidian is
 * shown during the swing to 70 and hidden during the swing to 110. The loop never ends on its own.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class DaoJuDuoRotate : MonoBehaviour
{
    public GameObject leidian;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(mRotate());
    }

    IEnumerator mRotate()
    {
        while (true)
        {
            leidian.gameObject.SetActive(true);
            transform.DORotate(new Vector3(0, 70f, 0f), 3f);
            yield return new WaitForSeconds(3f);
            leidian.gameObject.SetActive(false);
            transform.DORotate(new Vector3(0, 110f, 0f), 3f);
            yield return new WaitForSeconds(3f);
        }
    }
}
