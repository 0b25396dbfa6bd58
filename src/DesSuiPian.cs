/*
 * Destroys its object 2.5 seconds after it starts.
 */
using UnityEngine;

public class DesSuiPian : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(this.gameObject, 2.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
