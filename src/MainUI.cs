/*
 * Plays the main menu's entrance: Start makes the button images transparent, chooses which sign-in
 * icon to show from IsSignIn签到图标变暗 and repositions each obj entry for the screen's aspect ratio.
 * ShowBtnUI then fades the button groups in with short staggered delays, and ShowrandomGuanqia
 * keeps the random-level button's first child pulsing. tittle1 is placed at the first repositioned
 * entry.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MainUI : MonoBehaviour
{
	public Image signBtn;
	public Image juxingBtn;
	public Image liubianBtn;
	public Image shopBtn;
	public Image helpBtn;
	public Image musicBtnOff;
	public Image musciBtnOn;
	public Image ziti;
	public Image lianjie;
	public Image pinglun;
	public Image signBtn1;
	public Image randomGuanqia;

	public GameObject[] obj;
	public GameObject pos;
	public GameObject tittle1;
	public Image ShopButton;
	public Image HelpButton;

	private float UIwidth;
	private float UIheight;


	// Use this for  initialization
	void Start()
	{
		// 0, which MainPanelButton stores when today's sign-in is still pending, shows signBtn;
		// any other value shows signBtn1.
		if (GamePref.sInstance.IsSignIn签到图标变暗 == 0)
		{
			signBtn.gameObject.SetActive(true);
			signBtn1.gameObject.SetActive(false);
			signBtn.DOFade(0, 0);
		}
		else
		{
			signBtn.gameObject.SetActive(false);
			signBtn1.gameObject.SetActive(true);
			signBtn1.DOFade(0, 0);
		}
		juxingBtn.DOFade(0, 0);
		liubianBtn.DOFade(0, 0);
		shopBtn.DOFade(0, 0);
		helpBtn.DOFade(0, 0);
		musicBtnOff.DOFade(0, 0);
		musciBtnOn.DOFade(0, 0);
		ziti.DOFade(0, 0);
		lianjie.DOFade(0, 0);
		pinglun.DOFade(0, 0);
		ShopButton.DOFade(0, 0);
		HelpButton.DOFade(0, 0);
		StartCoroutine(ShowBtnUI());

		Debug.Log(Screen.width);
		Debug.Log(Screen.height);
		// 0.5625 is 9/16, so UIwidth is the screen ratio relative to a 9:16 portrait screen:
		// 1080×1920 gives 1.0 and 1080×2340 gives about 0.923.
		UIwidth = Screen.width * 1.0f / Screen.height * 1.0f / 0.5625f;
		UIheight = 1;

		for (int i = 0; i < obj.Length; ++i)
		{
			// Each position becomes an offset from pos. On screens narrower than 9:16 the x offset
			// is kept and y is scaled by 2 − UIwidth (about 1.077 for 0.923); otherwise x is
			// scaled by UIwidth and y by UIheight, which is 1.
			if (Screen.width * 1.0f / Screen.height < 0.5625f)
			{
				obj[i].transform.localPosition = new Vector2(obj[i].transform.localPosition.x - pos.transform.localPosition.x,
						(2 - UIwidth) * (obj[i].transform.localPosition.y - pos.transform.localPosition.y));
			}
			else
			{
				obj[i].transform.localPosition = new Vector2(UIwidth * (obj[i].transform.localPosition.x - pos.transform.localPosition.x),
						UIheight * (obj[i].transform.localPosition.y - pos.transform.localPosition.y));
			}
		}

		// Requires obj to have at least one element, or this indexing throws.
		tittle1.transform.localPosition = obj[0].transform.localPosition;
	}


	IEnumerator ShowBtnUI()
	{
		// The visible sign-in icon appears at once; the other groups follow at 0.3 and 0.5 second
		// steps, each fading over 1.5 seconds.
		if (GamePref.sInstance.IsSignIn签到图标变暗 == 0)
		{
			signBtn.DOFade(1, 0);
		}
		else
		{
			signBtn1.DOFade(1, 0);
		}
		yield return new WaitForSeconds(0.3f);
		juxingBtn.DOFade(1, 1.5f);
		liubianBtn.DOFade(1, 1.5f);
		randomGuanqia.DOFade(1, 1.5f);
		StartCoroutine(ShowrandomGuanqia());
		yield return new WaitForSeconds(0.3f);
		shopBtn.DOFade(1, 1.5f);
		yield return new WaitForSeconds(0.3f);
		helpBtn.DOFade(1, 1.5f);
		yield return new WaitForSeconds(0.5f);
		musicBtnOff.DOFade(1, 1.5f);
		musciBtnOn.DOFade(1, 1.5f);
		ziti.DOFade(1, 1.5f);
		lianjie.DOFade(1, 1.5f);
		pinglun.DOFade(1, 1.5f);
		ShopButton.DOFade(1, 1.5f);
		HelpButton.DOFade(1, 1.5f);

	}

	/// <summary>
	/// Runs for the object's lifetime, half a second fading in and half fading out; randomGuanqia
	/// needs a first child with an Image component.
	/// </summary>
	IEnumerator ShowrandomGuanqia()
	{
		bool isfade = true;
		while (isfade)
		{
			randomGuanqia.transform.GetChild(0).GetComponent<Image>().DOFade(1, 0.5f);
			yield return new WaitForSeconds(0.5f);
			randomGuanqia.transform.GetChild(0).GetComponent<Image>().DOFade(0, 0.5f);
			yield return new WaitForSeconds(0.5f);
		}
	}
}
