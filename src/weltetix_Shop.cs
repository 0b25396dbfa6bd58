using UnityEngine;
using UnityEngine.UI;

public class weltetix_Shop : MonoBehaviour
{
    public Image Title;
    public Sprite[] Title_sprite;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XShop(Title,Title_sprite);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
