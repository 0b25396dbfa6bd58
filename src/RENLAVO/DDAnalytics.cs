/*
 * Passes event names straight to the analytics logger held by DDInterface.sInstance.
 */
namespace RENLAVO
{
    //自带统计的暴露出来的接口
    public class DDAnalytics
    {
        public static void LogEvent(string eventName)
        {
            DDInterface.sInstance.log.LogEvent(eventName);
        }
    }//class
}//namespace DD
