using UnityEngine;
using UnityEngine.UI;

public class weltetix_BombMode : MonoBehaviour
{
    public Image modeFather;
    public Text mode;
    public Image Best;
    public Sprite[] Best_sprite;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XBombMode(mode,modeFather,Best,Best_sprite);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
