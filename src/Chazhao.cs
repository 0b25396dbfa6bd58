using UnityEngine;
using UnityEngine.UI;
public class Chazhao : MonoBehaviour
{
    public Text me;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (me.text != "Target 100")
        {
            print(1);

        }
    }
}
