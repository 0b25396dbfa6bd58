/*
 * Gives the game one persistent entry point for in-app purchases. Product registration, buying,
 * restoring and product info are passed on to DDInterface.sInstance.iap. It also opens the legal
 * pages in the browser and supplies fixed subscription terms text. sInstance creates the "__DDIap"
 * object the first time it is used and keeps it across scene loads.
 */
using UnityEngine;

namespace RENLAVO
{
    public class DDIap : MonoBehaviour, IDDIAP
    {
        private static DDIap _sInstance = null;

        /// <summary>
        /// Defaults to 9999 and is only stored and returned here.
        /// </summary>
        private int mGlobalAppNum = 9999;

        public int pGlobalAppNum
        {
            get { return mGlobalAppNum; }
            set { mGlobalAppNum = value; }
        }

        public static DDIap sInstance
        {
            get
            {
                if (_sInstance == null)
                {
                    GameObject go = new GameObject();
                    go.name = "__DDIap";
                    GameObject.DontDestroyOnLoad(go);
                    _sInstance = go.AddComponent<DDIap>();
                }
                return _sInstance;
            }
        }

        /// <summary>
        /// Registration calls are passed on unchanged, one per product kind.
        /// </summary>
        public void RegComsumable可消耗(string aItemID)
        {
            DDInterface.sInstance.iap.RegComsumable可消耗(aItemID);
        }
        public void RegNonComsumable不可消耗(string aItemID)
        {
            DDInterface.sInstance.iap.RegNonComsumable不可消耗(aItemID);
        }
        public void RegSubscription订阅(string aItemID)
        {
            DDInterface.sInstance.iap.RegSubscription订阅(aItemID);
        }

        /// <summary>
        /// Registers the callback that receives purchases found later by the purchase layer.
        /// </summary>
        public void RegFindBoughtDelay(IDDIAPCallback.OnBought aOnBought)
        {
            DDInterface.sInstance.iap.RegFindBoughtDelay(aOnBought);
        }

        public void RestoreImmediately(IDDIAPCallback.OnRestore aOnRestore)
        {
            DDInterface.sInstance.iap.RestoreImmediately(aOnRestore);
        }

        /// <summary>
        /// The outcome arrives through aOnBuy, not through a return value.
        /// </summary>
        public void Buy(string aItemID, IDDIAPCallback.OnBuy aOnBuy)
        {
            DDInterface.sInstance.iap.Buy(aItemID, aOnBuy);
        }

        public bool HasProductInfo()
        {
            return DDInterface.sInstance.iap.HasProductInfo();
        }

        public string GetProductName(string aItemID)
        {
            return DDInterface.sInstance.iap.GetProductName(aItemID);
        }
        public string GetProductPrice(string aItemID)
        {
            return DDInterface.sInstance.iap.GetProductPrice(aItemID);
        }

        public void Init()
        {
            DDInterface.sInstance.iap.Init();
        }


        /// <summary>
        /// Opens the privacy policy page with Application.OpenURL.
        /// </summary>
        public void OpenPrivacyPolity()
        {
            Application.OpenURL("https://publisher.example/privacypolicy.html");
        }

        public void OpenTermsOfUse()
        {
            Application.OpenURL("https://publisher.example/tos.html");
        }

        /// <summary>
        /// Fixed English terms, with paragraphs separated by CRLF, for showing beside subscription
        /// offers.
        /// </summary>
        public string GetRuleText()
        {
            return "Those are auto-renewable subscription after 3-day trial for unlocking elements, features and removing banner/interstitial ads.\r\n" +
                "Payment is charged to Account at confirmation, subscription is renewed unless turned off 24h before the period ends. account will be charged for renewal as well. You may turn it off in your Account Setting.\r\n" +
                "Any unused portion of a free trial period, if offered, will be forfeited when the user puchases a subscription to that publication, where applicable.";
        }
    }//class
}//namespace DD
