/*
 * Defines the single access point to the service backends and the purchase callback types.
 * DDInterface.sInstance lazily creates one DDAndroidImpl. DDImpl builds each backend (purchases,
 * ads, events, rating, more apps) with its parameterless constructor the first time its property
 * is read, and returns that same object afterwards. Concrete implementations choose their backends
 * only through the generic type arguments.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENLAVO
{
	abstract class DDInterface
	{
		private static DDInterface _sInstance = null;
		/// <summary>
		/// This always creates the Android implementation. The standalone and empty implementations
		/// are never selected here.
		/// </summary>
		public static DDInterface sInstance
		{
			get
			{
					if(_sInstance == null)
					{
						_sInstance = new DDAndroidImpl();
					}
				return _sInstance;
			}
		}
		
		/// <summary>
		/// 内购系统
		/// </summary>
		public abstract IDDIAP iap{get;}
		
		/// <summary>
		/// 广告系统
		/// </summary>
		public abstract IDDAD ad{get;}
		
		public abstract IDDEVENT log{get;}

        public abstract IDDRATE rate { get; }

        public abstract IDDMoreApps moreapps { get; }
    }
	
	
	
	
	/// <summary>
	/// Serves only as a holder for the callback delegate types. The private constructor keeps it
	/// from being instantiated.
	/// </summary>
	public sealed class IDDIAPCallback
	{
		private IDDIAPCallback()
		{
		}

		/// <summary>
		/// 购买结果
		/// </summary>
		/// <param name="aItemID">购买的ItemID，我们注册的商品列表</param>
		/// <param name="errInfo">错误信息</param>
		public delegate void OnBuy(string aItemID, string errInfo);

		/// <summary>
		/// 复原之前购买的商品
		/// </summary>
		/// <param name="aItemID"></param>
		public delegate void OnRestore(string aItemID);

		/// <summary>
		/// 获取之前已经购买的商品
		/// @param aItemIDs 已经购买的商品
		/// </summary>
		public delegate void OnBought(HashSet<string> aItemIDs);
	}

    /// <summary>
    /// Each type argument must be a class with a public parameterless constructor, so that the
    /// properties below can create it with new. Each backend is created at most once per DDImpl
    /// instance.
    /// </summary>
    class DDImpl<IAPCLASS, ADCLASS, EVENTCLASS, RATECLASS, MOREAPPSCLASS> : DDInterface
		where IAPCLASS : class, IDDIAP, new()
		where ADCLASS : class, IDDAD, new()
		where EVENTCLASS : class, IDDEVENT, new()
        where RATECLASS : class, IDDRATE, new()
        where MOREAPPSCLASS : class, IDDMoreApps, new()
    {
		IDDIAP mIapImpl;
		IDDAD mAdImpl;
		IDDEVENT mLogImpl;
        IDDRATE mRateImpl;
        IDDMoreApps mMoreappsImpl;

		public override IDDIAP iap
		{
			get
			{
				if(mIapImpl == null)
				{
					mIapImpl = new IAPCLASS();
				}
				return mIapImpl;
			}
		}

		public override IDDAD ad
		{
			get
			{
				if(mAdImpl == null)
				{
					mAdImpl = new ADCLASS();
				}
				return mAdImpl;
			}
		}

		public override IDDEVENT log
		{
			get
			{
				if(mLogImpl == null)
				{
					mLogImpl = new EVENTCLASS();
				}
				return mLogImpl;
			}
		}

        public override IDDRATE rate
        {
            get
            {
                if (mRateImpl == null)
                {
                    mRateImpl = new RATECLASS();
                }
                return mRateImpl;
            }
        }

        public override IDDMoreApps moreapps
        {
            get
            {
                if (mMoreappsImpl == null)
                {
                    mMoreappsImpl = new MOREAPPSCLASS();
                }
                return mMoreappsImpl;
            }
        }
    }
}
