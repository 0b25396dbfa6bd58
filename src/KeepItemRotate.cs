/*
 * Empty component: its Start and Update do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class KeepItemRotate : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
