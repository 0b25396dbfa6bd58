/*
 * Purchase backend with no store. Each item can be registered once by type; duplicates are
 * reported in a message box and ignored. Buy picks one of three results at random. Restore reports
 * each registered non-consumable or subscription with a random chance. Init and the bought-items
 * lookup do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	class DDEmptyIAP : IDDIAP
	{
		Dictionary<string, DDIAPItemType> mItemIDs = new Dictionary<string, DDIAPItemType>();
		public void RegComsumable可消耗(string aItemID)
		{
			if (mItemIDs.ContainsKey(aItemID))
			{
				DDMsg.msgBox("RegisterComsumable 重复注册" + aItemID);
			}
			else
			{
				mItemIDs.Add(aItemID, DDIAPItemType.ConsumableItem);
			}
		}

		public void RegNonComsumable不可消耗(string aItemID)
		{
			if (mItemIDs.ContainsKey(aItemID))
			{
				DDMsg.msgBox("RegisterNoneComsumable 重复注册" + aItemID);
			}
			else
			{
				mItemIDs.Add(aItemID, DDIAPItemType.NonConsumableItem);
			}
		}

		public void RegSubscription订阅(string aItemID)
		{
			if (mItemIDs.ContainsKey(aItemID))
			{
				DDMsg.msgBox("RegisterSubscription 重复注册" + aItemID);
			}
			else
			{
				mItemIDs.Add(aItemID, DDIAPItemType.SubscriptionItem);
			}
		}

		public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
		{
		}



		public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
		{
			foreach(var it in mItemIDs)
			{
				if(it.Value == DDIAPItemType.NonConsumableItem ||
					it.Value == DDIAPItemType.SubscriptionItem)
				{
					// An item is restored only when DDAdRandom.Range(0, 2) returns 0.
					if (DDAdRandom.Range(0, 2) == 0)
					{					
						aOnRestore(it.Key);
					}
				}
			}

		}

		public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
		{
			if (mItemIDs.ContainsKey(aItemID))
			{
				DDIAPItemType type = mItemIDs[aItemID];

				// Range(0, 3) on ints gives 0, 1 or 2, each about a third of the time. These map
				// to "error", an empty string or null, so callers see all three error shapes.
				int t = UnityEngine.Random.Range(0, 3);
				if (t == 0)
					aOnBuy(aItemID, "error");
				else if (t == 1)
					aOnBuy(aItemID, string.Empty);
				else
					aOnBuy(aItemID, null);
			}
			else
			{
				// An unregistered id shows a message and still gets the callback, with an error.
				DDMsg.msgBox("Buy时发现RegisterItem没有注册" + aItemID);

				aOnBuy(aItemID, "没有注册");
			}

		}

		public bool HasProductInfo()
		{
			return true;

		}

		public string GetProductName(string aItemID)
		{

			return "N" + aItemID;
		}

		public string GetProductPrice(string aItemID)
		{

			return "P" + aItemID;
		}

		public void Init()
		{
		}

	}
}
