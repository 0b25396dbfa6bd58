/*
 * Localizes the main screen on Start. Seven reward labels, the title sprite and its size, and four
 * XingXing positions each take one of two hard-coded layouts, chosen by DDLang.IsCN_OR_TW().
 * DaojuText needs seven entries, XingXing four and TSprite two, with index 1 used for CN/TW.
 */
using UnityEngine;
using UnityEngine.UI;

public class weltetix_Main : MonoBehaviour
{
    public Text[] DaojuText;
    public Image Title;
    public Sprite[] TSprite;
    public Image[] XingXing;
    // Start is called before the first frame update
    void Start()
    {
        if (RENLAVO.DDLang.IsCN_OR_TW())
        {
            // The runs of spaces and the ×N counts are identical in both branches; only the
            // leading word changes.
            DaojuText[0].text = "获得         ×1";
            DaojuText[1].text = "获得         ×1";
            DaojuText[2].text = "获得         ×1       ×1";
            DaojuText[3].text = "获得         ×3";
            DaojuText[4].text = "获得         ×2";
            DaojuText[5].text = "获得         ×2       ×1";
            DaojuText[6].text = "获得         ×2       ×3";
            Title.sprite = TSprite[1];
            Title.GetComponent<RectTransform>().sizeDelta = new Vector2(630,335);
            // anchoredPosition3D sets x and y relative to the anchors plus z. The z values (-33
            // for the first entry, 167 for the rest) match across both branches; only x and y
            // shift.
            XingXing[0].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-24, 6, -33);
            XingXing[1].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-286, 161, 167);
            XingXing[2].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-214, 187, 167);
            XingXing[3].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-496, -333, 167);
        }
        else {
            DaojuText[0].text = "get         ×1";
            DaojuText[1].text = "get         ×1";
            DaojuText[2].text = "get         ×1       ×1";
            DaojuText[3].text = "get         ×3";
            DaojuText[4].text = "get         ×2";
            DaojuText[5].text = "get         ×2       ×1";
            DaojuText[6].text = "get         ×2       ×3";
            Title.sprite = TSprite[0];
            Title.GetComponent<RectTransform>().sizeDelta = new Vector2(664, 387);
            XingXing[0].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-49, 22.7f, -33);
            XingXing[1].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-367.5f,198,167);
            XingXing[2].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-163.1f, 346, 167);
            XingXing[3].GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-484,-333,167);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
