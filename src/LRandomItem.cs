using UnityEngine;

// Deals the hexagon pieces. Members as its callers use them; the hexagon board issue writes the logic.
public class LRandomItem : MonoBehaviour
{
	private static LRandomItem _instance;
	public static LRandomItem Instance { get { return _instance; } }

	void Awake() { _instance = this; }
	public void mRandomItem() { }
}
