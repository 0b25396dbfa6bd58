using UnityEngine;
using UnityEngine.UI;

public class weltetix_Signin : MonoBehaviour
{
    public Image Day;
    public Sprite[] Day_sprite;
    public Image Title;
    public Sprite[] Title_sprite;
    public Text[] Signin;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XSignin(Title,Title_sprite,Day,Day_sprite,Signin);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
