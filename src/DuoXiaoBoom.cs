/*
 * When a collider tagged daoju enters the trigger, and the object has more than two children, the
 * first two children are hidden and the third is shown. The object is destroyed two seconds later.
 */
using UnityEngine;

public class DuoXiaoBoom : MonoBehaviour
{

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "daoju")
        {

            if (transform.childCount > 2)
            {
                transform.GetChild(0).gameObject.SetActive(false);
                transform.GetChild(1).gameObject.SetActive(false);
                transform.GetChild(2).gameObject.SetActive(true);
            }
            // Destruction is scheduled even when the child swap is skipped.
            Destroy(this.gameObject, 2f);
        }
    }
}
