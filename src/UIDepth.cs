/*
 * Sets a draw order once at start. For UI it adds a Canvas if none exists and sets its
 * sortingOrder; otherwise it sets sortingOrder on every Renderer below the object.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour {

    public int order;

    public bool isUI = true;


    void Start ()
    {
        if(isUI)
        {
            Canvas canvas = GetComponent<Canvas>();

            if(canvas == null)
                canvas = gameObject.AddComponent<Canvas>();

            // Objects named Text or daojuxuxian keep their parent canvas order, though
            // sortingOrder is still written.
            if (transform.name == "Text" || transform.name == "daojuxuxian")
                canvas.overrideSorting = false;
            else
                canvas.overrideSorting = true;


            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();

            foreach(Renderer renderer in renderers)
            {
                renderer.sortingOrder = order;
            }
        }
    }
}
