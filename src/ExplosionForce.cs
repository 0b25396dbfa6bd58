/*
 * On start, applies an explosion force to every rigidbody whose collider overlaps a sphere around
 * the object, using an upwards modifier of 3.
 */
using UnityEngine;

public class ExplosionForce : MonoBehaviour {
	
	public float radius;
	public float power;
	
	void Start()
	{
		Vector3 explosionPosition = transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(explosionPosition, radius);
		
		foreach (Collider hit in colliders)
		{
			if (!hit)
				continue;
			
			// Colliders without a Rigidbody are skipped.
			if (hit.GetComponent<Rigidbody>())
			{
				hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPosition, radius, 3.0f);
			}
			
		}
	}
}
