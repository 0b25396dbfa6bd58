using UnityEngine;

public class Slot : MonoBehaviour
{
    public GameObject itemPrefab;
    public int aInt;
    public int aIndex;

    // Update is called once per frame
    void Update()
    {
        
    }
}
