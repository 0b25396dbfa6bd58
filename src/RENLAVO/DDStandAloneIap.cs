/*
 * Editor purchase simulator that fails some purchases at random and remembers bought
 * non-consumables and subscriptions in PlayerPrefs. Items must be registered by type before they
 * are bought or stored. A bought-items callback runs during Init if it was registered before Init,
 * or at once if Init has already run. Each such check randomly forgets about a third of the
 * remembered items, reports the rest and rewrites the stored list. Buy shows an hourglass for one
 * real-time second and then succeeds about half the time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	/// <summary>
	/// 在编辑器上使用的内购模拟系统
	/// 
	/// 1.随机弹出购买失败
	/// 2.购买成功后，如果购买的是非消耗品和订阅，则记录下这次购买信息，下次启动时会随机视为已经购买
	///   购买的消耗品不算
	/// </summary>
	class DDStandAloneIap : IDDIAP
	{
		const string _KEY = "_DD_HISTORY_BUY_";
		
		/// <summary>
		/// Keyed by item id. Registering the same id again overwrites its type.
		/// </summary>
		SortedDictionary<string, DDIAPItemType> mItems = new SortedDictionary<string, DDIAPItemType>();

		// 是否已经初始化
		private bool mIsInited = false;

		// Init之前注册的已购买回调
		private IDDIAPCallback.OnBought mOnBought;

		// 正在购买的商品
		private IDDIAPCallback.OnBuy mOnBuy = null;

		public DDStandAloneIap()
		{

		}

		public void RegComsumable可消耗(string aItemID)
		{
			mItems[aItemID] = DDIAPItemType.ConsumableItem;
		}

		public void RegNonComsumable不可消耗(string aItemID)
		{
			mItems[aItemID] = DDIAPItemType.NonConsumableItem;
		}

		public void RegSubscription订阅(string aItemID)
		{
			mItems[aItemID] = DDIAPItemType.SubscriptionItem;
		}

		public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
		{
			if (mIsInited)
			{
				// 已经初始化了
				mOnBought = null;
				_CheckBought(aOnBought);
			}
			else
			{
				mOnBought = aOnBought;

			}
		}

		void _CheckBought(IDDIAPCallback.OnBought aOnBought)
		{
			HashSet<string> tHistoryBuy = _GetHistoryBuy();

			List<string> tWillRemove = new List<string>();

			// 随机删掉一部分去测试失败购买
			foreach (string it in tHistoryBuy)
			{
				// Range(0, 101) gives 0 to 100, and values 0 to 32 remove the item. That is 33
				// outcomes out of 101, about a third.
				if (UnityEngine.Random.Range(0, 101) < 33)
				{
					tWillRemove.Add(it);
				}
			}

			foreach (var it in tWillRemove)
			{
				tHistoryBuy.Remove(it);
			}
			if (aOnBought != null)
			{
				aOnBought(tHistoryBuy);
			}

			// 清空，再存入剩下的已购买商品，下次启动时会根据是否已经购买非消耗品和订阅品来Restore
			_ClearHistoryBuy();

			foreach (var it in tHistoryBuy)
			{
				_AddHistoryBuy(it);
			}
		}

		void _AddHistoryBuy(string aBoughtItem)
		{
			// The indexer throws for an id that was never registered, so every stored or bought id
			// must be registered first. Consumables are never recorded.
			if (mItems[aBoughtItem] == DDIAPItemType.ConsumableItem)
			{
				return;
			}

			HashSet<string> tItems = _GetHistoryBuy();

			tItems.Add(aBoughtItem);
			// Ids are joined with commas, so {a, b} is stored as "a,b". An id containing a comma
			// would be split apart when read back.
			string items = string.Empty;
			foreach (var it in tItems)
			{
				if (items.Length > 0)
				{
					items += ("," + it);
				}
				else
				{
					items += it;
				}
			}
			DDLog.Log("设置了调试用的历史购买信息", items);
			PlayerPrefs.SetString(_KEY, items);
			GamePref.sInstance.Save();

		}

		void _ClearHistoryBuy()
		{
			DDLog.Log("清空了调试用的历史购买信息");
			PlayerPrefs.DeleteKey(_KEY);
			GamePref.sInstance.Save();
		}

		HashSet<string> _GetHistoryBuy()
		{
			var tHistoryBuy = PlayerPrefs.GetString(_KEY, string.Empty);
			// An empty stored string means no history. Without this check, Split would yield one
			// empty id.
			if (tHistoryBuy.Length == 0)
			{
				return new HashSet<string>();
			}
			var tParts = tHistoryBuy.Split(',');
			HashSet<string> tSet = new HashSet<string>();
			foreach (var it in tParts)
			{
				tSet.Add(it);
			}

			return tSet;
		}

		public void Init()
		{
			if (mIsInited)
			{
				// Init runs only once, so a pending bought callback is delivered at most once
				// through this path.
				return;
			}
			mIsInited = true;
			if (mOnBought != null)
			{
				_CheckBought(mOnBought);
			}
		}

		/*
		购买过程可以成功失败，随机模拟的。
		 */
		public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
		{
			// The callback is kept in a field, so a second Buy before the delay ends makes both
			// delayed results go to the latest callback.
			mOnBuy = aOnBuy;
			if (!mIsInited)
			{
				mOnBuy(aItemID, "还没有调用Init()方法");
				return;
			}
			DDHourGlass.ShowHourGlass();
			// After a delay of 1, Range(0, 100001) gives 0 to 100000 and success needs a value
			// below 50000. That is 50000 of 100001 outcomes, about 50%.
			DDRealTimeDelayCall.sInstance.DelayCall(1, () =>
			{
				DDHourGlass.HideHourGlass();
				// 50% 的机会支付成功
				if (UnityEngine.Random.Range(0, 100001) < (0.5f) * 100000)
				{
					mOnBuy(aItemID, null);

					// The purchase is recorded only after the success callback has returned.
					_AddHistoryBuy(aItemID);
				}
				else
				{
					mOnBuy(aItemID, "失败，测试用的随机性的失败");
				}
			});
		}

		HashSet<string> _GetNonConsumableAndSubscription()
		{
			HashSet<string> tItems = new HashSet<string>();
			foreach (var it in mItems)
			{
				if (it.Value == DDIAPItemType.NonConsumableItem ||
						it.Value == DDIAPItemType.SubscriptionItem)
				{
					tItems.Add(it.Key);
				}
			}

			return tItems;
		}

		public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
		{
			// 自己模拟一下，复原非消耗品
			HashSet<string> tItems = _GetNonConsumableAndSubscription();

			// 随机Restore
			foreach (var it in tItems)
			{
				// 50% 的机会Restore成功
				if (UnityEngine.Random.Range(0, 100001) < (0.5f) * 100000 && aOnRestore != null)
				{
					aOnRestore(it);
				}
			}
		}

		public bool HasProductInfo()
		{
			// Product info is reported missing only when DDRandom.RangeInt returns 0.
			int random = DDRandom.RangeInt(this, 0, 4);
			if (random == 0)
			{
				return false;
			}
			return true;
		}

		public string GetProductName(string aItemID)
		{

			return "N " + aItemID;
		}

		public string GetProductPrice(string aItemID)
		{

			return "P " + aItemID;
		}

	}

}
