using UnityEngine;

// Shakes the camera when a bomb goes off. The board issue writes the logic.
public class ShakeCamera : MonoBehaviour
{
	public static void shakeCamera() { }
}
