using System;

// Tells listeners (UIManager) that the play area's size changed, in canvas units.
public class SizeManager
{
	private static SizeManager _instance;
	public static SizeManager Instance { get { if (_instance == null) _instance = new SizeManager(); return _instance; } }
	public event Action<int, int> OnSizeValueChange;
}
