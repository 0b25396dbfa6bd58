/*
 * Forwards a position through BroadcastMessage to every component on this object and its children
 * that has a SlotSetShadow method.
 */
using UnityEngine;
using RENLAVO;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Core.Easing;

public class SetShadow : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    public void PanelSetShadow(Vector2 pos)
    {
        BroadcastMessage("SlotSetShadow", pos);
    }

}
