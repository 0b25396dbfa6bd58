/*
 * Android purchase backend with no store behind it. Every Buy reports the error "error" at once,
 * and product info is always reported missing. Names and prices just echo the item id, and the
 * registration, restore and bought-lookup calls do nothing.
 */
namespace RENLAVO
{
	public class DDAndroidIAP : IDDIAP
	{
		
		public DDAndroidIAP()
		{
		}

		public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
		{
			aOnBuy(aItemID, "error");
		}

		public string GetProductName(string aItemID)
		{
			return aItemID;
		}

		public string GetProductPrice(string aItemID)
		{
			return aItemID;
		}

		public bool HasProductInfo()
		{
			return false;
		}

		public void Init()
		{
		}

		public void RegComsumable可消耗(string aItemID)
		{
		}

		public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
		{
		}

		public void RegNonComsumable不可消耗(string aItemID)
		{
		}

		public void RegSubscription订阅(string aItemID)
		{
		}

		public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
		{
		}
	}
}
