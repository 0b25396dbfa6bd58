/*
 * Destroys this object as soon as a collider tagged daoju enters its trigger.
 */
using UnityEngine;

public class BoomGuangQuan : MonoBehaviour
{

    public void OnTriggerEnter(Collider other)
    {
        if (other.tag == "daoju")
        {
            Debug.Log(32);
            Destroy(this.gameObject);
        }
    }
}
