/*
 * Static helpers that localize UI elements for two language groups. Each method checks
 * DDLang.IsCN_OR_TW() once, then sets text, sprites, sizes and DDPosition or DDPositionFrom
 * offsets for either the CN/TW branch or the other branch. Sprite arrays follow one convention:
 * index 1 serves CN/TW and index 0 everything else, so each array needs at least two entries;
 * XJuxingxuanguan instead takes a separate array per language. Components such as
 * weltetix_BombMode call these from Start, so each layout is applied once when the object starts.
 */
using RENLAVO;
using UnityEngine;
using UnityEngine.UI;

public class XGameMode : MonoBehaviour
{

    /// <summary>
    /// Sets the starting timer text to one minute, with a TIME: prefix only outside CN/TW, and
    /// swaps Target to its localized sprite. CN/TW uses 70x38 with offsetX -10; otherwise 120x37
    /// with offsetX 0. Target needs RectTransform and DDPosition components.
    /// </summary>
    public static void XGameTimeMode(Text Time, Image Target, Sprite[] Sprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Time.text = "01:00";
            Target.sprite = Sprite[1];
            Target.GetComponent<RectTransform>().sizeDelta = new Vector2(70,38);
            Target.GetComponent<DDPosition>().offsetX = -10;
        }
        else {
            Time.text = "TIME:01:00";
            Target.sprite = Sprite[0];
            Target.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 37);
            Target.GetComponent<DDPosition>().offsetX = 0;
        }
    }

    /// <summary>
    /// Writes the mode title and moves its parent's DDPositionFrom offset to (-15, 20) for CN/TW or
    /// (0, 0) otherwise. It also swaps Best to a 75x39 sprite at offsetY -20, or a 78x28 one at
    /// offsetY 0.
    /// </summary>
    public static void XBombMode(Text Mode, Image ModeFather, Image Best, Sprite[] Sprites) {
        if (DDLang.IsCN_OR_TW())
        {
            Mode.text = "炸弹模式";
            ModeFather.GetComponent<DDPositionFrom>().offsetX = -15;
            ModeFather.GetComponent<DDPositionFrom>().offsetY = 20;

            Best.sprite = Sprites[1];
            Best.GetComponent<RectTransform>().sizeDelta = new Vector2(75, 39);
            Best.GetComponent<DDPosition>().offsetY = -20;
        }
        else {
            Mode.text = "BombMode";
            ModeFather.GetComponent<DDPositionFrom>().offsetX = 0;
            ModeFather.GetComponent<DDPositionFrom>().offsetY = 0;

            Best.sprite = Sprites[0];
            Best.GetComponent<RectTransform>().sizeDelta = new Vector2(78, 28);
            Best.GetComponent<DDPosition>().offsetY = 0;
        }
    }

    /// <summary>
    /// Uses the same sizes as XGameTimeMode, but offsetX is -15 for CN/TW, and no text is changed.
    /// </summary>
    public static void XEndlessMode(Image Target,Sprite[]Sprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Target.sprite = Sprite[1];
            Target.GetComponent<RectTransform>().sizeDelta = new Vector2(70, 38);
            Target.GetComponent<DDPosition>().offsetX = -15;
        }
        else {
            Target.sprite = Sprite[0];
            Target.GetComponent<RectTransform>().sizeDelta = new Vector2(120, 37);
            Target.GetComponent<DDPosition>().offsetX = 0;
        }
    }

    /// <summary>
    /// Uses the same parent offsets and score-image sizes as XClassicMode; only the title strings
    /// differ, and here they are the endless-mode ones.
    /// </summary>
    public static void XCLassicMode(Text Title, Image TitleFather, Image Fraction, Sprite[] Sprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Title.text = "无限模式";
            TitleFather.GetComponent<DDPositionFrom>().offsetX = -15;
            TitleFather.GetComponent<DDPositionFrom>().offsetY = 20;
            Fraction.sprite = Sprite[1];
            Fraction.GetComponent<RectTransform>().sizeDelta = new Vector2(75, 39);
            Fraction.GetComponent<DDPosition>().offsetY = -20;
        }
        else {
            Title.text = "EndlessMode";
            TitleFather.GetComponent<DDPositionFrom>().offsetX = 0;
            TitleFather.GetComponent<DDPositionFrom>().offsetY = 0;
            Fraction.sprite = Sprite[0];
            Fraction.GetComponent<RectTransform>().sizeDelta = new Vector2(78, 28);
            Fraction.GetComponent<DDPosition>().offsetY = 0;
        }
    }

    public static void XClassicMode(Text Mode, Image ModeFather, Image Fraction, Sprite[] Sprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Mode.text = "经典模式";
            ModeFather.GetComponent<DDPositionFrom>().offsetX = -15;
            ModeFather.GetComponent<DDPositionFrom>().offsetY = 20;
            Fraction.sprite = Sprite[1];
            Fraction.GetComponent<RectTransform>().sizeDelta = new Vector2(75, 39);
            Fraction.GetComponent<DDPosition>().offsetY = -20;
        }
        else {
            Mode.text = "ClassicMode";
            ModeFather.GetComponent<DDPositionFrom>().offsetX = 0;
            ModeFather.GetComponent<DDPositionFrom>().offsetY = 0;
            Fraction.sprite = Sprite[0];
            Fraction.GetComponent<RectTransform>().sizeDelta = new Vector2(78, 28);
            Fraction.GetComponent<DDPosition>().offsetY = 0;
        }
    }

    /// <summary>
    /// Picks sprites for three images. Best and HeightMax always share a size, 109x64 for CN/TW or
    /// 124x50 otherwise, while Title's size is left untouched.
    /// </summary>
    public static void XGameOver(Image Title,Sprite[]TSprite,Image Best,Sprite[]BSprite,Image HeightMax,Sprite[]Hsprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Title.sprite = TSprite[1];
            Best.sprite = BSprite[1];
            Best.GetComponent<RectTransform>().sizeDelta = new Vector2(109, 64);
            HeightMax.sprite = Hsprite[1];
            HeightMax.GetComponent<RectTransform>().sizeDelta = new Vector2(109, 64);
        }
        else {
            Title.sprite = TSprite[0];
            Best.sprite = BSprite[0];
            Best.GetComponent<RectTransform>().sizeDelta = new Vector2(124, 50);
            HeightMax.sprite = Hsprite[0];
            HeightMax.GetComponent<RectTransform>().sizeDelta = new Vector2(124, 50);
        }
    }

    /// <summary>
    /// Walks all three image arrays with one index bounded by GameOver.Length, so Wonderful and
    /// Succeed must have at least as many entries as GameOver, or an IndexOutOfRangeException is
    /// thrown. Every image in the arrays gets the same language sprite.
    /// </summary>
    public static void XGameOverjishi(Image[]GameOver,Sprite[]GSprite,Image[]Wonderful,Sprite[]WSprite,Image[]Succeed,Sprite[]SSprite) {
        if (DDLang.IsCN_OR_TW())
        {
            for (int i = 0; i < GameOver.Length; i++)
            {
                GameOver[i].sprite = GSprite[1];
                Wonderful[i].sprite = WSprite[1];
                Succeed[i].sprite = SSprite[1];
            }
        }
        else {
            for (int i = 0; i < GameOver.Length; i++)
            {
                GameOver[i].sprite = GSprite[0];
                Wonderful[i].sprite = WSprite[0];
                Succeed[i].sprite = SSprite[0];
            }
        }
    }

    /// <summary>
    /// Only swaps the sprite; size and position stay as they were.
    /// </summary>
    public static void XPause(Image Title,Sprite[]Sprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Title.sprite = Sprite[1];
        }
        else {
            Title.sprite = Sprite[0];
        }
    }

    /// <summary>
    /// Fills five help captions, so Solt needs at least five entries; the leading spaces and \n
    /// breaks position the text and differ between languages.
    /// </summary>
    public static void XHelp(Text[]Solt) {
        if (DDLang.IsCN_OR_TW())
        {
            Solt[0].text = "               将块放在水平线上。\n             现在看看会发生什么！";
            Solt[1].text = "       现在你看看当你画一条垂直线";
            Solt[2].text = "把碎片放好，炸弹倒计时一次倒计时到0，炸弹爆炸了！";
            Solt[3].text = " 将棋子旋转到合适的形状并放在棋盘上";
            Solt[4].text = "       你可以使用道具消除板上的任何物体";
        }
        else {
            Solt[0].text = "Place the blocks in a horizontal line.\n         Now see what happen!";
            Solt[1].text = "Now see what happens when\n     you make a vertical line!";
            Solt[2].text = "Place the pieces, the bomb countdown by one the countdown to 0,the bomb exploded!";
            Solt[3].text = "Rotate the pawn to the appropriate shape and place it on the board";
            Solt[4].text = "You can use props to eliminate any objects on the board";
        }
    }

    /// <summary>
    /// Same rule as XPause.
    /// </summary>
    public static void XShop(Image Title,Sprite[]Sprite) {
        if (DDLang.IsCN_OR_TW())
        {
            Title.sprite = Sprite[1];
        }
        else {
            Title.sprite = Sprite[0];
        }
    }

    /// <summary>
    /// Maps Title[i] to the i-th sprite of the chosen language array, so both arrays need at least
    /// Title.Length entries; weltetix_Liubianxingxuanguan reuses this method as well.
    /// </summary>
    public static void XJuxingxuanguan(Image[]Title,Sprite[]Sprite_cn,Sprite[]Sprite_en) {
        if (DDLang.IsCN_OR_TW())
        {
            for (int i = 0; i < Title.Length; i++)
            {
                Title[i].sprite = Sprite_cn[i];
            }
        }
        else {
            for (int i = 0; i < Title.Length; i++)
            {
                Title[i].sprite = Sprite_en[i];
            }
        }
    }

    /// <summary>
    /// Unlike XGameOverjishi, each array is looped over its own length, so the three image arrays
    /// may differ in size, and an empty one is simply skipped.
    /// </summary>
    public static void XEndlessGameOver(Image[]GameOver,Sprite[]GSprite,Image[]Wonderful,Sprite[]WSprite,Image[]Succeed,Sprite[]SSprite) {
        if (DDLang.IsCN_OR_TW())
        {
            for (int i = 0; i < GameOver.Length; i++)
            {
                GameOver[i].sprite = GSprite[1];
            }
            for (int i = 0; i < Wonderful.Length; i++)
            {
                Wonderful[i].sprite = WSprite[1];
            }
            for (int i = 0; i < Succeed.Length; i++)
            {
                Succeed[i].sprite = SSprite[1];
            }
        }
        else {
            for (int i = 0; i < GameOver.Length; i++)
            {
                GameOver[i].sprite = GSprite[0];
            }
            for (int i = 0; i < Wonderful.Length; i++)
            {
                Wonderful[i].sprite = WSprite[0];
            }
            for (int i = 0; i < Succeed.Length; i++)
            {
                Succeed[i].sprite = SSprite[0];
            }
        }
    }

    /// <summary>
    /// Signin[0] gets the sign-in label and every later entry gets the new label. An empty Signin
    /// array throws at index 0; a one-element array sets only the label.
    /// </summary>
    public static void XSignin(Image Title,Sprite[]TSprite,Image Day,Sprite[]DSprite,Text[]Signin) {
        if (DDLang.IsCN_OR_TW())
        {
            Title.sprite = TSprite[1];
            Day.sprite = DSprite[1];
            Signin[0].text = "签到";
            for (int i = 1; i < Signin.Length; i++)
            {
                Signin[i].text = "新";
            }
        } else {
            Title.sprite = TSprite[0];
            Day.sprite = DSprite[0];
            Signin[0].text = "Sign in";
            for (int i = 1; i < Signin.Length; i++)
            {
                Signin[i].text = "New";
            }
        }
    }
}
