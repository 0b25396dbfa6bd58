/*
 * Small interfaces that put platform services behind contracts: opening other apps, logging named
 * events, asking for a rating, and in-app purchases. Purchase items are registered by ID for each
 * kind, then bought, restored or looked up by the same ID, with results returned through
 * IDDIAPCallback delegates or strings.
 */
namespace RENLAVO {

	/// <summary>
	/// 不想直接写死，因为怕有版权或者专利问题，
	/// 所以改为灵活接口。
	/// </summary>
	public interface IDDMoreApps {
		void Open();
	}

	public interface IDDEVENT {
		void LogEvent(string eventName);
	}

	public interface IDDRATE {
		void Rate();
	}

	public interface IDDIAP {
		void RegComsumable可消耗(string aItemID);

		void RegNonComsumable不可消耗(string aItemID);

		void RegSubscription订阅(string aItemID);

		void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought);

		void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore);

		void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy);

		bool HasProductInfo();

		string GetProductName(string aItemID);

		string GetProductPrice(string aItemID);

		void Init();
	}
}
