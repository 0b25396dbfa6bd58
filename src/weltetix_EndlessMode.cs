using UnityEngine;
using UnityEngine.UI;

public class weltetix_EndlessMode : MonoBehaviour
{
    public Image Target;
    public Sprite[] Target_sprite;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XEndlessMode(Target,Target_sprite);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
