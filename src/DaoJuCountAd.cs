/*
 * Holds inspector references to two counter texts, two ad objects and two other objects. It
 * exposes them through an instance looked up on the Bg object and calls GamePool.Game背景音 once on
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class DaoJuCountAd : MonoBehaviour
{

    private static DaoJuCountAd _instance;

    public static DaoJuCountAd Instance
    {
        get
        {
            if (_instance == null)
                _instance = GameObject.Find("Bg").GetComponent<DaoJuCountAd>();

            return _instance;
        }
    }

    public Text danxiaoText;


    public Text duoxiaoText;

    public GameObject danAd;
    public GameObject duoAd;
    public GameObject shouzhi;

    public GameObject daojuduo;

    void Start()
    {
        GamePool.Game背景音();
    }

    void Update()
    {

    }
}
