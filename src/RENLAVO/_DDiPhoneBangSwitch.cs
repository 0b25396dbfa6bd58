/*
 * Looks up its Image and its child Text on start, then destroys its own GameObject, so the
 * component removes itself in its first frame.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
    public class _DDiPhoneBangSwitch : MonoBehaviour
    {
        bool isIphoneX;
        float iPhoneXFromTime;
        Image bang;
        Text text;

        void Start()
        {
            bang = GetComponent<Image>();
            text = transform.Find("Text").GetComponent<Text>();
            Destroy(gameObject);
        }
    }
}
