/*
 * Runs the pause panel: Start syncs the music icons with MusicOff音乐开关, slides the panel down to Y
 * 0 and plays the frame effect. The restart and resume buttons slide it back up to 12.8 and, after
 * 0.3 seconds, reload SceneName or pop this overlay, while mMusic音乐 toggles sound and the saved
 * switch together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using RENLAVO;

public class PauseBtn : MonoBehaviour
{

	private RectTransform pos;
	public GameObject btnOn;
	public GameObject btnOff;

	private bool mIsPlayAudio = true;

	// Use this for initialization
	void Start()
	{

		if (GamePref.sInstance.MusicOff音乐开关 == 0)
		{
			btnOff.SetActive(true);
			btnOn.SetActive(false);
		}
		else
		{
			btnOff.SetActive(false);
			btnOn.SetActive(true);
		}
		// Taken from this object's own RectTransform; the restart and resume handlers move it, so
		// they need Start to have run.
		pos = transform.GetComponent<RectTransform>();
		pos.DOMoveY(0, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		GamePool.Kuang框进出();

	}

	public void OnChongxin重新()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		GamePool.Kuang框进出();
		pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		StartCoroutine(Timer());
	}

	public IEnumerator Timer()
	{
		yield return new WaitForSeconds(0.3f);
		RENLAVO.DDLoadLevel.LoadRoot(GamePref.sInstance.SceneName);
	}

	public void mMain主界面()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		RENLAVO.DDLoadLevel.LoadRoot("main");
	}

	public void On返回游戏()//返回游戏
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		GamePool.Kuang框进出();
		pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		// TimePause is cleared at once, before the 0.3-second wait and the pop.
		GamePref.sInstance.TimePause = 0;
		StartCoroutine(mReturn());
	}

	public void mfenxiang分享按钮()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		RENLAVO.DDShare.DoShareNative(null);
	}

	public void mAppStore应用商店()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		RENLAVO.DDMoreApps.Open();
	}



	public IEnumerator mReturn()
	{
		yield return new WaitForSeconds(0.3f);
		RENLAVO.DDLoadLevel.PopScene(1);
	}

	public void mMusic音乐()
	{
		// Decides from the saved switch, not mIsPlayAudio, so each press flips the stored state;
		// the click sound plays only after audio is enabled, so it is heard only when sound is
		// turned on.
		if (GamePref.sInstance.MusicOff音乐开关 == 1)

		{
			btnOff.SetActive(true);
			btnOn.SetActive(false);
			mIsPlayAudio = false;
			DDPool.SetAudioEnabled(mIsPlayAudio);
			DDPool.SetMusicEnabled(mIsPlayAudio);
			GamePref.sInstance.MusicOff音乐开关 = 0;
		}

		else
		{
			btnOff.SetActive(false);
			btnOn.SetActive(true);
			mIsPlayAudio = true;
			DDPool.SetAudioEnabled(mIsPlayAudio);
			DDPool.SetMusicEnabled(mIsPlayAudio);
			GamePool.SpawnAS点击按钮声音();
			GamePool.Game背景音();
			GamePref.sInstance.MusicOff音乐开关 = 1;
		}
	}
}
