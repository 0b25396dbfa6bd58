/*
 * A lazily created single instance whose only member is an event carrying two ints.
 */
using System;

/// <summary>
/// 游戏区域大小变化（画布单位）时通知 UIManager
/// </summary>
public class SizeManager
{
	private static SizeManager _instance;
	public static SizeManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SizeManager();
			}
			return _instance;
		}
	}

	public event Action<int, int> OnSizeValueChange;
}
