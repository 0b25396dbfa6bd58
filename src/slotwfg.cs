using UnityEngine;
using UnityEngine.UI;

public class slotwfg : MonoBehaviour
{
    private Image wfg;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
