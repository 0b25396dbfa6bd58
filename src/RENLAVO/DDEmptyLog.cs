/*
 * Event backend that writes each event name to DDLog only.
 */
namespace RENLAVO
{
	class DDEmptyLog:IDDEVENT
	{
		public void LogEvent(string eventName)
		{
            DDLog.Log(eventName);
        }
    }
}
