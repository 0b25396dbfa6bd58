/*
 * Moves this object from its start position by the mouse offset from screen centre, normalised to
 * -0.5 to 0.5 per axis and scaled by twice the sensitivity, so a screen edge gives plus or minus
 * the sensitivity.
 */
using UnityEngine;

public class MouseMove : MonoBehaviour
{
	private Vector3 _originalPos;
	[SerializeField]
	private float _sensitivity = 0.5f;

	void Start () {
		_originalPos = transform.position;	
	}
	
	void Update () {
		Vector3 mousePos = Input.mousePosition;
		
		mousePos.x /= Screen.width;
		mousePos.y /= Screen.height;
		
		mousePos.x -= 0.5f;
		mousePos.y -= 0.5f;

        mousePos *= _sensitivity * 2;

		transform.position = _originalPos + mousePos;
	}
}
