using UnityEngine;

/// <summary>
/// Sits on the object "Flurry", which scripTitle keeps across scenes: hands each event of the game
/// to the analytics plug-in.
/// </summary>
[System.Serializable]
public class flurryInit : MonoBehaviour {

	public virtual void logEvent (string eventName) {
		AnalyticsAgent.logEvent(eventName);
	}
}
