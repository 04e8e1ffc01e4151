// Stand-in for the analytics plug-in: no service is reached; each event is written to the output.
public static class AnalyticsAgent
{
	public static void logEvent (string eventName) { UnityEngine.Host.Write("analytics " + eventName); }
}
