/*
 * Component with empty Start, Update and ColorChange methods; it changes nothing.
 */
using UnityEngine;
using RENLAVO;
using DG.Tweening;
using UnityEngine.UI;

public class ColoroFChange : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }

    public void ColorChange()
    {

    }
}
