/*
 * Handles the main-menu buttons: each navigation handler plays the click sound, opens another
 * scene through RENLAVO.DDLoadLevel.PushScene or LoadRoot, and clears the static is是否能点击为了避免一块按下出错
 * flag so a second press on another guarded button is ignored. Start sets that flag back to true,
 * records the active scene name in GamePref, shows a banner ad and restores the music buttons and
 * DDPool switches from the saved MusicOff音乐开关 value. When neither stored day value matches today's
 * day of month, Start also schedules the sign-in scene after two seconds, unless the player has
 * opened it by hand in the meantime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using RENLAVO;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System;

public class MainPanelButton : MonoBehaviour
{

	public GameObject btnOn;
	public GameObject btnOff;
	/// <summary>
	/// Static, so every MainPanelButton instance shares it; the first guarded navigation press sets
	/// it false, and it stays false until a Start call sets it true again.
	/// </summary>
	public static bool is是否能点击为了避免一块按下出错 = true;
	/// <summary>
	/// Only mSignInBtn签到按钮 sets this, and signinTimer reads it so the automatic sign-in push is
	/// skipped after a manual one.
	/// </summary>
	private bool issign;

	/// <summary>
	/// Starts true and is inverted by each music handler; Start sets it false when the saved switch
	/// says music is off.
	/// </summary>
	private bool mIsPlayAudio = true;


	public void mSignInBtn签到按钮()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			RENLAVO.DDLoadLevel.PushScene("signin");
			issign = true;
			is是否能点击为了避免一块按下出错 = false;
		}
	}
	//
	public void mJuXBtn矩形选关按钮()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			RENLAVO.DDLoadLevel.PushScene("juxingxuanguan");
			is是否能点击为了避免一块按下出错 = false;
		}
	}


	public void mLiuXBtn六边形选关按钮()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			RENLAVO.DDLoadLevel.PushScene("liubianxingxuanguan");

			is是否能点击为了避免一块按下出错 = false;
		}

	}


	public void mShopBtn商店按钮()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			RENLAVO.DDLoadLevel.PushScene("shop");
			is是否能点击为了避免一块按下出错 = false;
		}
	}



	/// <summary>
	/// Clears the guard before anything else, then stores mode 9 in GamePref so the help scene,
	/// loaded with LoadRoot rather than PushScene, can read it.
	/// </summary>
	public void mHelp帮助按钮()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			is是否能点击为了避免一块按下出错 = false;
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			GamePref.sInstance.GameMode游戏模式 = 9;
			RENLAVO.DDLoadLevel.LoadRoot("help");
		}
	}



	public void mAd广告按钮()
	{


		// Neither guard flag nor ad result is used: the callback body is empty, so nothing changes
		// whether the ad plays or not.
		DDAd.sInstance.RewardAdShow((i) =>
		{//播放视频广告，在广告关闭时会回调所传入的方法，true表示播放广告成功
		});

	}



	/// <summary>
	/// Inverts mIsPlayAudio instead of assigning true, so the outcome depends on that field; Start
	/// leaves it false when the saved switch is 0, and one press here then enables audio and music.
	/// </summary>
	public void mMusicOn音乐按钮开()
	{
		mIsPlayAudio = !mIsPlayAudio;
		btnOff.SetActive(false);
		btnOn.SetActive(true);

		DDPool.SetAudioEnabled(mIsPlayAudio);
		DDPool.SetMusicEnabled(mIsPlayAudio);
		GamePool.SpawnASBackgroundMusic背景声音();
		GamePref.sInstance.MusicOff音乐开关 = 1;
	}



	/// <summary>
	/// Mirror of mMusicOn音乐按钮开: inverts the field, swaps the icons the other way and saves 0 as the
	/// switch value.
	/// </summary>
	public void mMusicOff音乐按钮关()
	{
		mIsPlayAudio = !mIsPlayAudio;
		btnOn.SetActive(false);
		btnOff.SetActive(true);
		DDPool.SetAudioEnabled(mIsPlayAudio);
		DDPool.SetMusicEnabled(mIsPlayAudio);
		GamePref.sInstance.MusicOff音乐开关 = 0;
	}



	/// <summary>
	/// Not behind the guard flag, so sharing still works after another button has been pressed.
	/// </summary>
	public void mfenxiang分享按钮()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		DDShare.DoShareNative(null);
	}



	/// <summary>
	/// Checks the guard flag but leaves it set, so this button can be used repeatedly.
	/// </summary>
	public void mAppStore应用商店()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			RENLAVO.DDMoreApps.Open();
		}

	}


	public void OnCommentariesButtonClick评论()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		RENLAVO.DDReview.Review评论评星();
	}

	/// <summary>
	/// Clears the guard first so the random choice runs at most once per menu visit.
	/// </summary>
	public void RandomGuanQia随机关卡()
	{
		if (is是否能点击为了避免一块按下出错)
		{
			is是否能点击为了避免一块按下出错 = false;
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			// With int arguments Random.Range excludes the upper bound, so mode is 1 to 8;
			// GameMode游戏模式 is set to the same number, cases 1 to 4 store 0 in JOrL判断矩形六边形 and
			// cases 5 to 8 store 1.
			int mode = UnityEngine.Random.Range(1, 9);

			switch (mode)
			{
				case 1:
					GamePref.sInstance.JOrL判断矩形六边形 = 0;
					GamePref.sInstance.GameMode游戏模式 = 1;
					// If this is the first game or the mode's help flag is still 0, the target
					// scene name is saved in SceneName and help is loaded first; otherwise the
					// mode scene loads directly. Cases 1 and 4 test Is第一次道具模式, case 2
					// HelpMode帮助模式1 and case 3 HelpMode帮助模式2.
					if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.Is第一次道具模式 == 0)
					{
						GamePref.sInstance.SceneName = "ClassicMode";
						RENLAVO.DDLoadLevel.LoadRoot("help");
					}
					else
					{
						RENLAVO.DDLoadLevel.LoadRoot("ClassicMode");
					}
					break;
				case 2:
					GamePref.sInstance.JOrL判断矩形六边形 = 0;
					GamePref.sInstance.GameMode游戏模式 = 2;
					if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.HelpMode帮助模式1 == 0)
					{
						GamePref.sInstance.SceneName = "BoomScene";
						RENLAVO.DDLoadLevel.LoadRoot("help");
					}
					else
					{
						RENLAVO.DDLoadLevel.LoadRoot("BoomScene");
					}
					break;
				case 3:
					GamePref.sInstance.JOrL判断矩形六边形 = 0;
					GamePref.sInstance.GameMode游戏模式 = 3;
					if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.HelpMode帮助模式2 == 0)
					{
						GamePref.sInstance.SceneName = "EndLessModeXuanGuan";
						RENLAVO.DDLoadLevel.LoadRoot("help");
					}
					else
					{
						RENLAVO.DDLoadLevel.LoadRoot("EndLessModeXuanGuan");
					}
					break;
				case 4:
					GamePref.sInstance.JOrL判断矩形六边形 = 0;
					GamePref.sInstance.GameMode游戏模式 = 4;
					if (GamePref.sInstance.IsFristGame是否第一次游戏 == 0 || GamePref.sInstance.Is第一次道具模式 == 0)
					{
						GamePref.sInstance.SceneName = "TimeMode";
						RENLAVO.DDLoadLevel.LoadRoot("help");
					}
					else
					{
						RENLAVO.DDLoadLevel.LoadRoot("TimeModeXuanGuan");
					}
					break;
				case 5:
					// Cases 5 to 8 have no help check and always load their scene directly.
					GamePref.sInstance.GameMode游戏模式 = 5;
					GamePref.sInstance.JOrL判断矩形六边形 = 1;
					RENLAVO.DDLoadLevel.LoadRoot("LClassicMode");
					break;
				case 6:
					GamePref.sInstance.GameMode游戏模式 = 6;
					GamePref.sInstance.JOrL判断矩形六边形 = 1;
					RENLAVO.DDLoadLevel.LoadRoot("LBoomMode");
					break;
				case 7:
					GamePref.sInstance.GameMode游戏模式 = 7;
					GamePref.sInstance.JOrL判断矩形六边形 = 1;
					RENLAVO.DDLoadLevel.LoadRoot("EndLessModeXuanGuan");
					break;
				case 8:
					GamePref.sInstance.JOrL判断矩形六边形 = 1;
					GamePref.sInstance.GameMode游戏模式 = 8;
					RENLAVO.DDLoadLevel.LoadRoot("TimeModeXuanGuan");
					break;
			}
		}
	}


	// Use this for initialization
	void Awake()
	{

	}

	void Start()
	{
		// Re-enables the guarded buttons each time this menu starts, since the flag is static and
		// survives scene changes.
		is是否能点击为了避免一块按下出错 = true;
		// Other screens read SceneName when reloading, for example NGameOverBtn.Timer and
		// PauseBtn.Timer call LoadRoot with it.
		GamePref.sInstance.SceneName = SceneManager.GetActiveScene().name;

		DDAd.sInstance.BannerAdShow(true);

		// Both values are compared with DateTime.Now.Day, the day of the month (1 to 31), so the
		// prompt is scheduled only when neither stored day equals today; with both stored as 5 and
		// today the 6th, it runs.
		if (GamePref.sInstance.sign未签到关闭时间 != DateTime.Now.Day)
		{
			if (GamePref.sInstance.SignDay != DateTime.Now.Day)
			{
				// A stored 0 makes MainUI show signBtn instead of signBtn1.
				GamePref.sInstance.IsSignIn签到图标变暗 = 0;//保存签到图标

				StartCoroutine(signinTimer());
			}
		}
		// 1 means music on: the on icon is shown and background music starts; any other value
		// shows the off icon and switches DDPool audio off.
		if (GamePref.sInstance.MusicOff音乐开关 == 1)
		{
			btnOff.SetActive(false);
			btnOn.SetActive(true);
			GamePool.SpawnASBackgroundMusic背景声音();
		}
		else
		{
			btnOff.SetActive(true);
			btnOn.SetActive(false);
			// Setting the field false here means the next mMusicOn音乐按钮开 press inverts it to true.
			mIsPlayAudio = false;
			DDPool.SetAudioEnabled(false);
			DDPool.SetMusicEnabled(false);
		}
	}

	/// <summary>
	/// The two-second wait gives a manual sign-in press time to set issign, which then stops a
	/// second push of the same scene.
	/// </summary>
	IEnumerator signinTimer()
	{

		yield return new WaitForSeconds(2f);
		if (!issign)
		{
			RENLAVO.DDLoadLevel.PushScene("signin");
		}
	}
}
