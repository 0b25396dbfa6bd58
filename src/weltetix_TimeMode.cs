using UnityEngine;
using UnityEngine.UI;

public class weltetix_TimeMode : MonoBehaviour
{
    public Image Target;
    public Sprite[] Target_sprite;
    public Text timeText;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XGameTimeMode(timeText, Target, Target_sprite );
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
