/*
 * Places the three item panels, by name, in a row at y -3.72 and 1.99 units apart. Every frame it
 * turns the object about its forward axis by -30 degrees per second.
 */
using UnityEngine;

public class RotateModeUI : MonoBehaviour {
	
	private Vector3 pos;
	
	void Start()
	{
        switch (this.transform.name)
        {
            case "ItemPanel1":
                this.transform.position = new Vector3(-1.99f, -3.72f, 0);
                pos = new Vector3(-1.99f, -3.72f, 0);
                break;

            case "ItemPanel2":
                this.transform.position = new Vector3(0, -3.72f, 0);
                pos = new Vector3(0, -3.72f, 0);
                break;

            case "ItemPanel3":
                this.transform.position = new Vector3(1.99f, -3.72f, 0);
                pos = new Vector3(1.99f, -3.72f, 0);
                break;

            // Any other name keeps its scene position and still turns.
            default:

                break;
        }
    }
	
	
	void Update()
	{	
        this.transform.Rotate(Vector3.forward, -30 * Time.deltaTime);
    }
	
	
	
}
