/*
 * Calls an action once, when MinusRef has been called one more time than AddRef. The count starts
 * at 1 and is set to -1 after firing, so any later call only logs.
 */
using RENLAVO;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENLAVO
{
	public class DDRefCall
	{
		Action _refCall;
		int _refCount = 1;
		public DDRefCall(Action refCall)
		{
			_refCall = refCall;
		}
		public void AddRef()
		{
			if (_refCount >= 0)
			{
				_refCount++;
			}
			else
			{
				DDLog.Log("出错，AddRef迟了，已经被调用");
			}
		}

		public void MinusRef()
		{
			if (_refCount > 0)
			{
				_refCount--;
				if (_refCount == 0)
				{
					_refCount = -1;

					_refCall();
				}
			}
			else
			{
				DDLog.Log("出错，没有预先调用AddRef，故不能调用Call(), _refCount=" + _refCount);
			}
		}
	}
}
