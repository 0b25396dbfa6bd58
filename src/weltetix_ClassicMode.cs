/*
 * Applies classic-mode localization on Start through XGameMode.XClassicMode, then repeats the same
 * language branch locally, so the later assignments win.
 */
using UnityEngine;
using UnityEngine.UI;

public class weltetix_ClassicMode : MonoBehaviour
{
    public Text mode;
    public Image modeFather;
    public Image Fraction;
    public Sprite[] Fraction_sprite;
    // Start is called before the first frame update
    void Start()
    {
        XGameMode.XClassicMode(mode, modeFather, Fraction, Fraction_sprite);
        // Only the score image's offsetY differs from the helper: -22 here against -20 there.
        // CN/TW therefore ends at -22, while the 75x39 size set by the helper stays.
        if (RENLAVO.DDLang.IsCN_OR_TW())
        {
            mode.text = "经典模式";
            modeFather.GetComponent<RENLAVO.DDPositionFrom>().offsetX = -15;
            modeFather.GetComponent<RENLAVO.DDPositionFrom>().offsetY = 20;
            Fraction.sprite = Fraction_sprite[1];
            Fraction.GetComponent<RENLAVO.DDPosition>().offsetY = -22;
        }
        else
        {
            mode.text = "ClassicMode";
            modeFather.GetComponent<RENLAVO.DDPositionFrom>().offsetX = 0;
            modeFather.GetComponent<RENLAVO.DDPositionFrom>().offsetY = 0;
            Fraction.sprite = Fraction_sprite[0];
            Fraction.GetComponent<RENLAVO.DDPosition>().offsetY = 0;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
