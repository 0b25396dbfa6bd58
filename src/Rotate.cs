/*
 * Spins the object about its y axis at 100 degrees per second and keeps its starting x and z tilt.
 */
using UnityEngine;
public class Rotate : MonoBehaviour
{
    private Vector3 angle;
    void Start()
    {
        angle = this.transform.eulerAngles;
    }
    void Update()
    {
        angle.y += Time.deltaTime * 100.0f;
        this.transform.eulerAngles = angle;
    }
}
