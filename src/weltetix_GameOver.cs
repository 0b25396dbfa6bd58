using UnityEngine;
using UnityEngine.UI;

public class weltetix_GameOver : MonoBehaviour
{
    public Image Title;
    public Sprite[] Title_sprite;
    public Image Best;
    public Sprite[] Best_sprite;
    public Image HeightMax;
    public Sprite[] HeightMax_sprite;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XGameOver(Title,Title_sprite,Best,Best_sprite,HeightMax,HeightMax_sprite);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
