using UnityEngine;
using UnityEngine.UI;

public class weltetix_Liubianxingxuanguan : MonoBehaviour
{
    public Image[] Title;
    public Sprite[] Title_sprite_cn;
    public Sprite[] Title_sprite_en;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XJuxingxuanguan(Title, Title_sprite_cn, Title_sprite_en);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
