/*
 * Empty component: its Start and Update do nothing.
 */
using UnityEngine;

public class LNxuanguan : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
