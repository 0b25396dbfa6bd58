/*
 * Hides the assigned gam object when the component starts.
 */
using UnityEngine;

public class SignedImg : MonoBehaviour {
    public GameObject gam;
    // Use this for initialization
    void Start()
    {
        gam.SetActive(false);
    }
}
