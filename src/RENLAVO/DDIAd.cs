namespace RENLAVO {
	public interface IDDAdPage {
		bool PageAdIsReady();

		//经测试，此方法必须是public的；其他先不确定，统统设定为public.
		void __不要直接调用PageAdShowNow立刻无条件显示(System.Action<bool> aBonusAction = null);
	}

	public interface IDDAdReward {
		bool RewardAdIsReady();

		void RewardAdShow(System.Action<bool> aBonusAction = null);
	}

	/// <summary>
	/// Tips: 
	/// 1. Banner is often also called a footer ad[2]. This term is not to be confused with a footer image.
	/// one question is that whether the banner is really top or button.
	/// </summary>
	public interface IDDAdBanner {
		void BannerAdShow(bool aBottom = true);

		void BannerAdDestroy();
	}

	/// <summary>
	/// The ad backend that DDInterface hands out; DDAd casts it to the banner, reward and page
	/// interfaces.
	/// </summary>
	public interface IDDAD {
		bool PageAdIsReady();

		bool RewardAdIsReady();

		void BannerAdDestroy();
	}
}
