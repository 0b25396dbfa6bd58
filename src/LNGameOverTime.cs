/*
 * End-of-level panel for endless mode that follows the same flow as LGameOverTime, but reads and
 * writes the LN-prefixed GamePref fields. LNGG过关 picks one of three panels and the digit recorded
 * in LNGQ图标, and passing advances LNGQ当前关卡 and LNGQ总关卡. LNIsChongXin是否重新游戏 serves as the shared
 * retry flag. The ad continue, the range of random modes and the level-select scene differ.
 */
using System;
using System.Collections;
using RENLAVO;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LNGameOverTime : MonoBehaviour
{
	public RectTransform pos1;
	public RectTransform pos2;
	public RectTransform pos3;
	private RectTransform pos;
	public Text targetScore;


	private void Awake()
	{
	}

	private void Start()
	{
		switch (GamePref.sInstance.LNGG过关)
		{
			case 0:
				pos = pos1;
				// Retrying never lowers a stored digit; a '0' is appended only when this level has
				// no digit yet.
				if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1)
				{
					if (GamePref.sInstance.LNGQ图标.Length < GamePref.sInstance.LNGQ当前关卡)
					{
						GamePref.sInstance.LNGQ图标 = string.Format("{0}{1}", GamePref.sInstance.LNGQ图标, 0);
					}
				}
				else if (GamePref.sInstance.LNGQ图标.Length == GamePref.sInstance.LNGQ当前关卡 - 1)
				{
					GamePref.sInstance.LNGQ图标 = string.Format("{0}{1}", GamePref.sInstance.LNGQ图标, 0);
				}

				break;
			case 1:
				pos = pos2;
				if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1)
				{
					if (GamePref.sInstance.LNGQ图标.Length < GamePref.sInstance.LNGQ当前关卡)
					{
						GamePref.sInstance.LNGQ图标 = string.Format("{0}{1}", GamePref.sInstance.LNGQ图标, 1);
					}
					else
					{
						// The replayed level already has a digit at index LNGQ当前关卡 - 1: a 0
						// becomes 1, while 1 or 2 stay.
						if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1 &&
							int.Parse(GamePref.sInstance.LNGQ图标.Substring(GamePref.sInstance.LNGQ当前关卡 - 1, 1)) == 0)
						{
							GamePref.sInstance.LNGQ图标 = Replace(GamePref.sInstance.LNGQ图标,
								GamePref.sInstance.LNGQ当前关卡, "1");
						}
						else if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1 &&
								 int.Parse(GamePref.sInstance.LNGQ图标.Substring(GamePref.sInstance.LNGQ当前关卡 - 1, 1)) == 1)
						{
						}
						else if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1 &&
								 int.Parse(GamePref.sInstance.LNGQ图标.Substring(GamePref.sInstance.LNGQ当前关卡 - 1, 1)) == 2)
						{
						}
					}
				}
				else
				{
					GamePref.sInstance.LNGQ图标 = string.Format("{0}{1}", GamePref.sInstance.LNGQ图标, 1);
				}

				break;
			case 2:
				pos = pos3;
				if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1)
				{
					if (GamePref.sInstance.LNGQ图标.Length < GamePref.sInstance.LNGQ当前关卡)
					{
						GamePref.sInstance.LNGQ图标 = string.Format("{0}{1}", GamePref.sInstance.LNGQ图标, 2);
					}
					else if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1 &&
							 int.Parse(GamePref.sInstance.LNGQ图标.Substring(GamePref.sInstance.LNGQ当前关卡 - 1, 1)) == 1)
					{
						// Retrying with a stored 0 or 1 raises it to 2.
						GamePref.sInstance.LNGQ图标 = Replace(GamePref.sInstance.LNGQ图标, GamePref.sInstance.LNGQ当前关卡,
							"2");
					}
					else if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1 &&
							 int.Parse(GamePref.sInstance.LNGQ图标.Substring(GamePref.sInstance.LNGQ当前关卡 - 1, 1)) == 0)
					{
						GamePref.sInstance.LNGQ图标 = Replace(GamePref.sInstance.LNGQ图标, GamePref.sInstance.LNGQ当前关卡,
							"2");
					}
					else if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1 &&
							 int.Parse(GamePref.sInstance.LNGQ图标.Substring(GamePref.sInstance.LNGQ当前关卡 - 1, 1)) == 2)
					{
					}
				}
				else
				{
					GamePref.sInstance.LNGQ图标 = string.Format("{0}{1}", GamePref.sInstance.LNGQ图标, 2);
				}

				break;
		}

		pos.DOMoveY(0f, .5f).SetEase(Ease.InOutBack, 1f, 0);

		if (GamePref.sInstance.LNGG过关 != 0)
		{
			// Restores the decrement made by mAgainGame重新游戏; LNGQ总关卡 grows only when the replayed
			// level ends up past it.
			if (GamePref.sInstance.LNIsChongXin是否重新游戏 == 1)
			{
				GamePref.sInstance.LNGQ当前关卡++;
				if (GamePref.sInstance.LNGQ当前关卡 > GamePref.sInstance.LNGQ总关卡)
				{
					GamePref.sInstance.LNGQ总关卡 += 1;
				}

				GamePref.sInstance.LNIsChongXin是否重新游戏 = 0;
			}
			else
			{
				GamePref.sInstance.LNGQ当前关卡++;
				// The total only grows while it is below 120.
				if (GamePref.sInstance.LNGQ总关卡 < 120)
				{
					GamePref.sInstance.LNGQ总关卡 += 1;
				}
			}
		}

		targetScore.text = GamePref.sInstance.TargetScore目标分.ToString();
	}

	public void mAgainGame重新游戏()
	{
		GamePool.SpawnAS点击按钮声音();
		GamePref.sInstance.LNIsChongXin是否重新游戏 = 1;
		if (GamePref.sInstance.LNGG过关 != 0)
		{
			// Undo Start's advance so Timer reloads the same level.
			GamePref.sInstance.LNGQ当前关卡--;
		}

		pos.DOMoveY(12.8f, .5f).SetEase(Ease.InOutBack, 1f, 0);

		StartCoroutine(Timer());
	}

	public void m返回游戏界面()
	{
		GamePool.SpawnAS点击按钮声音();
		if (DDAd.sInstance.RewardAdIsReady())
		{
			// Acts only on a ready, successful ad. Unlike the time-mode version there is no timer
			// branch: it grants one DaoJu多消道具, sets the retry flag and IsDrag是否可以拖拽物体 to 0, and
			// pops back to the game.
			DDAd.sInstance.RewardAdShow(aSuccess =>
			{
				if (!aSuccess) return;
				DontDestroy.Instance.IsLookAd是否看广告();
				GamePref.sInstance.DaoJu多消道具++;
				GamePref.sInstance.GameOverLookAd游戏结束看广告 = 1;
				GamePref.sInstance.LNIsChongXin是否重新游戏 = 1;
				GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
				DDLoadLevel.PopScene();
			});
		}
	}

	IEnumerator AdLook()
	{
		yield return new WaitForSeconds(5f);
		GamePref.sInstance.DaoJu单消道具++;
		GamePref.sInstance.DaoJu多消道具++;

		DDLoadLevel.PopScene();
	}

	public void m下一关()
	{
		// Past level 120 the endless level-select scene loads instead.
		if (GamePref.sInstance.LNGQ当前关卡 <= 120)
		{
			GamePool.SpawnAS点击按钮声音();
			if (GamePref.sInstance.LNGQ总关卡 < 120)
			{
				// Jump to the newest unlocked level; at the cap the retry flag makes the next
				// Start rewrite rather than append.
				GamePref.sInstance.LNGQ当前关卡 = GamePref.sInstance.LNGQ总关卡;
			}
			else
			{
				GamePref.sInstance.LNIsChongXin是否重新游戏 = 1;
			}

			// Extend the random mode sequence only while it is shorter than the unlocked count.
			if (GamePref.sInstance.LNGQ关卡.Length < GamePref.sInstance.LNGQ总关卡)
			{
				m随机关卡();
			}

			pos.DOMoveY(12.8f, .5f).SetEase(Ease.InOutBack, 1f, 0);

			StartCoroutine(Timer());
		}
		else
		{
			DDLoadLevel.LoadRoot("EndLessModeXuanGuan");
		}
	}

	public IEnumerator Timer()
	{
		yield return new WaitForSeconds(0.3f);
		DDLoadLevel.LoadRoot(GamePref.sInstance.SceneName);
	}

	public void CloseBtn关闭按钮()
	{
		GamePool.SpawnAS点击按钮声音();
		pos.DOMoveY(12.8f, .5f).SetEase(Ease.InOutBack, 1f, 0);
		// The flags below are set at once; the pop follows 0.3 s later.
		StartCoroutine(UIMove());
		GamePref.sInstance.IsDrag是否可以拖拽物体 = 0;
		GamePref.sInstance.TimePause = 0;
		GamePref.sInstance.LNIsChongXin是否重新游戏 = 1;
	}

	public void CloseBtn关闭()
	{
		GamePool.SpawnAS点击按钮声音();
		pos.DOMoveY(12.8f, .5f).SetEase(Ease.InOutBack, 1f, 0);
		StartCoroutine(CloseTime());
	}

	public IEnumerator CloseTime()
	{
		yield return new WaitForSeconds(0.3f);
		DDLoadLevel.LoadRoot("main");
	}

	public IEnumerator UIMove()
	{
		yield return new WaitForSeconds(0.3f);
		DDLoadLevel.PopScene();
	}

	public void m随机关卡()
	{
		// The upper bound 4 is excluded, so modes are 1 to 3, re-rolled until different from the
		// previous level's mode.
		var mode = Random.Range(1, 4);
		if (GamePref.sInstance.LNGQ当前关卡模式 == mode)
		{
			m随机关卡();
		}
		else
		{
			GamePref.sInstance.LNGQ当前关卡模式 = mode;
			GamePref.sInstance.LNGQ关卡 = string.Format("{0}{1}", GamePref.sInstance.LNGQ关卡, mode);
		}
	}

	public string Replace(string s, int a当前关卡, string newstring)
	{
		// Same 1-based single-character replace as LGameOverTime: Replace("010", 3, "2") gives
		// "01" + "2" + "" = "012".
		return s.Substring(0, a当前关卡 - 1) + newstring + s.Substring(a当前关卡);
	}
}
