// Stand-in for the Flurry Analytics SDK's Unity wrapper (an analytics service is not rebuilt):
// it records the events it is given and writes each to the log.
using System.Collections.Generic;

public class FlurryAgent
{
    private static FlurryAgent instance;
    public static FlurryAgent Instance { get { return instance ?? (instance = new FlurryAgent()); } }

    /// <summary>Every event logged, with its parameters (null when it has none).</summary>
    public readonly List<KeyValuePair<string, Dictionary<string, string>>> events = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public void logEvent(string eventId) { logEvent(eventId, null); }
    public void logEvent(string eventId, Dictionary<string, string> parameters)
    {
        events.Add(new KeyValuePair<string, Dictionary<string, string>>(eventId, parameters));
        UnityEngine.Debug.Log("[Flurry] " + eventId + (parameters == null ? "" : " " + string.Join(",", new List<string>(parameters.Keys).ConvertAll(k => k + "=" + parameters[k]).ToArray())));
    }
}
