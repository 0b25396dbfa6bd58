/*
 * Runs the result panel of the numbered-level mode. Start reads NGG过关 (0, 1 or 2) to choose which
 * of three panels slides in, and writes that result as one digit per level into NGQ图标, where
 * character n−1 belongs to level n. For a nonzero result it then advances NGQ当前关卡 and, depending
 * on the replay flag NGQ总关卡. The buttons slide the panel back up and, after 0.3 seconds, reload
 * SceneName, pop one scene or return to main, each first setting the counters and flags that the
 * next screen reads.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using RENLAVO;

//NGameOverBtn
public class NGameOverBtn : MonoBehaviour
{
	public RectTransform pos1;
	public RectTransform pos2;
	public RectTransform pos3;
	/// <summary>
	/// Set in Start from NGG过关; the button handlers move it, so they rely on Start having run with
	/// a value from 0 to 2.
	/// </summary>
	private RectTransform pos;

	public Text targetScore;

	void Start()
	{
		switch (GamePref.sInstance.NGG过关)
		{
			case 0:
				pos = pos1;
				// On a replay a 0 is appended only if the level has no digit yet, so an earlier
				// result is kept; on a first play it is appended only when the string is exactly
				// one short, e.g. level 4 with "121".
				if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1)
				{
					if (GamePref.sInstance.NGQ图标.Length < GamePref.sInstance.NGQ当前关卡)
					{
						GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, "0");
					}
				}
				else
				{
					if (GamePref.sInstance.NGQ图标.Length == GamePref.sInstance.NGQ当前关卡 - 1)
					{
						GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, "0");
					}
				}
				break;

			case 1:
				pos = pos2;
				if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1)
				{
					if (GamePref.sInstance.NGQ图标.Length < GamePref.sInstance.NGQ当前关卡)
					{
						GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, "1");
					}
					else
					{
						// Replaying a level that already has a digit: a stored 0 becomes 1, while
						// a stored 1 or 2 stays, so a level's digit is never lowered.
						if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1)) == 0)
						{
							GamePref.sInstance.NGQ图标 = Replace(GamePref.sInstance.NGQ图标, GamePref.sInstance.NGQ当前关卡, "1");
						}
						else if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1)) == 1)
						{
						}
						else if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1)) == 2)
						{
						}
					}
				}
				else
				{
					// On a first play the digit is appended without a length check.
					GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, "1");
				}
				break;
			case 2:
				pos = pos3;
				if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1)
				{
					if (GamePref.sInstance.NGQ图标.Length < GamePref.sInstance.NGQ当前关卡)
					{
						GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, "2");
					}
					else
					{
						// A stored 0 or 1 is raised to 2; a stored 2 is left.
						if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1)) == 1)
						{
							GamePref.sInstance.NGQ图标 = Replace(GamePref.sInstance.NGQ图标, GamePref.sInstance.NGQ当前关卡, "2");
						}
						else if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1)) == 0)
						{
							GamePref.sInstance.NGQ图标 = Replace(GamePref.sInstance.NGQ图标, GamePref.sInstance.NGQ当前关卡, "2");
						}
						else if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1 && int.Parse(GamePref.sInstance.NGQ图标.Substring(GamePref.sInstance.NGQ当前关卡 - 1, 1)) == 2)
						{
						}
					}
				}
				else
				{
					GamePref.sInstance.NGQ图标 = string.Format("{0}{1}", GamePref.sInstance.NGQ图标, "2");
				}
				break;
		}

		// Slides the chosen panel to world Y 0; the buttons move it to 12.8 to hide it again.
		pos.DOMoveY(0, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		// A result of 0 leaves both level counters unchanged.
		if (GamePref.sInstance.NGG过关 != 0)
		{
			if (GamePref.sInstance.NIsChongXin是否重新游戏 == 1)
			{
				// After a replay the next level is selected and the total grows only when it is
				// passed; e.g. replaying level 3 with total 7 gives current 4 and total 7. The
				// replay mark is then cleared.
				GamePref.sInstance.NGQ当前关卡 += 1;
				if (GamePref.sInstance.NGQ当前关卡 > GamePref.sInstance.NGQ总关卡)
				{
					GamePref.sInstance.NGQ总关卡 += 1;
				}
				GamePref.sInstance.NIsChongXin是否重新游戏 = 0;
			}
			else
			{
				// On a first play both counters grow, with the total capped at 120.
				GamePref.sInstance.NGQ当前关卡 += 1;
				if (GamePref.sInstance.NGQ总关卡 < 120)
				{
					GamePref.sInstance.NGQ总关卡 += 1;
				}
			}
		}
		targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
	}

	/// <summary>
	/// Start has already advanced the current level after a pass, so stepping it back makes the
	/// reload replay the same level.
	/// </summary>
	public void mAgainGame重新游戏()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音

		GamePref.sInstance.NIsChongXin是否重新游戏 = 1;
		if (GamePref.sInstance.NGG过关 != 0)
		{
			GamePref.sInstance.NGQ当前关卡 -= 1;
		}
		pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		StartCoroutine(Timer());
	}

	public void m返回游戏界面()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		// With no rewarded ad ready only the click sound plays; after a successful ad one
		// DaoJu多消道具 item is granted, the replay and drag flags are set, and one scene is popped.
		if (DDAd.sInstance.RewardAdIsReady())
		{
			DDAd.sInstance.RewardAdShow((aSuccess) =>
			{
				if (!aSuccess)
				{
					return;
				}
				DontDestroy.Instance.IsLookAd是否看广告();
				GamePref.sInstance.DaoJu多消道具 += 1;
				GamePref.sInstance.GameOverLookAd游戏结束看广告 = 1;
				GamePref.sInstance.NIsChongXin是否重新游戏 = 1;
				GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
				RENLAVO.DDLoadLevel.PopScene(1);
			});
		}
	}

	/// <summary>
	/// Waits five seconds, then grants one of each item and pops one scene.
	/// </summary>
	IEnumerator AdLook()
	{
		yield return new WaitForSeconds(5);
		GamePref.sInstance.DaoJu单消道具 += 1;
		GamePref.sInstance.DaoJu多消道具 += 1;
		RENLAVO.DDLoadLevel.PopScene(1);
	}

	public void m设置下一关内容()
	{
		GamePref.sInstance.NGQ当前关卡 += 1;
	}

	public void m下一关()
	{
		// Up to level 120: if the total is below 120 the current level jumps to it, otherwise the
		// replay flag is set; past 120 the EndLessModeXuanGuan scene loads instead.
		if (GamePref.sInstance.NGQ当前关卡 <= 120)
		{
			GamePool.SpawnAS点击按钮声音();//点击按钮声音
			if (GamePref.sInstance.NGQ总关卡 < 120)
			{
				GamePref.sInstance.NGQ当前关卡 = GamePref.sInstance.NGQ总关卡;
			}
			else
			{
				GamePref.sInstance.NIsChongXin是否重新游戏 = 1;
			}
			// NGQ关卡 gains one random mode digit whenever it is shorter than the total level count.
			if (GamePref.sInstance.NGQ关卡.Length < GamePref.sInstance.NGQ总关卡)
			{
				m随机关卡();
			}
			pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
			StartCoroutine(Timer());
		}
		else
		{
			RENLAVO.DDLoadLevel.LoadRoot("EndLessModeXuanGuan");
		}

	}

	public IEnumerator Timer()
	{
		yield return new WaitForSeconds(0.3f);
		RENLAVO.DDLoadLevel.LoadRoot(GamePref.sInstance.SceneName);
	}
	#region 关闭

	/// <summary>
	/// Hides the panel, pops one scene after 0.3 seconds, and resets drag, pause and replay flags
	/// so the popped-to scene can continue.
	/// </summary>
	public void CloseBtn关闭按钮()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		StartCoroutine(UIMove());
		GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
		GamePref.sInstance.TimePause = 0;
		GamePref.sInstance.NIsChongXin是否重新游戏 = 1;
	}

	/// <summary>
	/// Returns to the main scene after the slide without changing any stored state.
	/// </summary>
	public void CloseBtn关闭()
	{
		GamePool.SpawnAS点击按钮声音();//点击按钮声音
		pos.DOMoveY(12.8f, 0.5f).SetEase(Ease.InOutBack, 1f, 0f);
		StartCoroutine(CloseTime());
	}

	public IEnumerator UIMove()
	{
		yield return new WaitForSeconds(0.3f);
		RENLAVO.DDLoadLevel.PopScene(1);
	}

	public IEnumerator CloseTime()
	{
		yield return new WaitForSeconds(0.3f);
		RENLAVO.DDLoadLevel.LoadRoot("main");
	}
	#endregion
	/// <summary>
	/// Range(1, 4) gives 1 to 3; a draw equal to the current mode draws again by recursion, so
	/// consecutive digits appended to NGQ关卡 always differ.
	/// </summary>
	public void m随机关卡()
	{
		int mode = UnityEngine.Random.Range(1, 4);
		if (GamePref.sInstance.NGQ当前关卡模式 == mode)
		{
			m随机关卡();
		}
		else
		{
			GamePref.sInstance.NGQ当前关卡模式 = mode;
			GamePref.sInstance.NGQ关卡 = string.Format("{0}{1}", GamePref.sInstance.NGQ关卡, mode);
		}

	}

	/// <summary>
	/// Replaces the character for 1-based level a, at index a−1: ("102", 2, "1") gives "1" + "1" +
	/// "2" = "112". a must be between 1 and s.Length.
	/// </summary>
	public string Replace(string s, int a当前关卡, string newstring)
	{
		return s.Substring(0, a当前关卡 - 1) + newstring + s.Substring(a当前关卡);
	}
}
