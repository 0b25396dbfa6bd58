using UnityEngine;
using UnityEngine.UI;

public class weltetix_EndlessGameOver : MonoBehaviour
{
    public Image[] GameOver;
    public Sprite[] GSprite;
    public Image[] Wonderful;
    public Sprite[] WSprite;
    public Image[] Succeed;
    public Sprite[] SSprite;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XEndlessGameOver(GameOver, GSprite, Wonderful, WSprite, Succeed, SSprite);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
