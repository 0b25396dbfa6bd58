/*
 * Polls the Win32 GetKeyState call to report whether Ctrl or Shift is currently held, so it only
 * works where user32.dll exists.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace RENLAVO
{
    public class DDWinUtil
	{
		private const int VK_CONTROL = 0x11;
		private const int VK_SHIFT = 0x10;
		
		[DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		protected static extern short GetKeyState(int vKey);

		[DllImport("kernel32.dll ")]
		private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);
        
		static public bool IsCtrlDown()
		{
			// GetKeyState sets the high bit of the returned short while the key is down, which
			// makes it negative; the low toggle bit is ignored.
			if (GetKeyState(VK_CONTROL) < 0)	// 判断Key按下 GetKeyState<0
            {
                return true;
            }
			return false;
		}
		
		static public bool IsShiftDown()
		{
			if (GetKeyState(VK_SHIFT) < 0)	// 判断Key按下 GetKeyState<0
            {
                return true;
            }
			return false;
		}
		
		static public long GetPerformanceCounter()
		{
			return 0;
		}
	}
}
