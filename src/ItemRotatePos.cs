/*
 * Places a rotate panel on the row at y = -3.72 when the scene starts, taking x from the
 * GameObject's own name: -1.99, 0 or 1.99.
 */
using UnityEngine;

public class ItemRotatePos : MonoBehaviour
{
    void Start()
    {
        // Any other name leaves the position as set in the scene.
        switch (transform.name)
        {
            case "RotatePanel1":
                transform.position = new Vector3(-1.99f, -3.72f, 0);
                Debug.Log(transform.position);
                break;
            case "RotatePanel2":
                transform.position = new Vector3(0, -3.72f, 0);
                break;
            case "RotatePanel3":
                transform.position = new Vector3(1.99f, -3.72f, 0);
                Debug.Log(transform.position);
                break;
        }
    }
}
