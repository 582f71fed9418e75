// Stand-in for the analytics service plug-in: records each event sent, sends nothing.
using System.Collections.Generic;

public class SA_Singleton<T> where T : new()
{
	static T single;
	public static T instance { get { if (single == null) single = new T(); return single; } }
}

public class AndroidGoogleAnalytics
{
	/// <summary>Every event sent, as "category/action/label".</summary>
	public readonly List<string> sent = new List<string>();
	public void SendEvent(string category, string action, string label) { sent.Add(category + "/" + action + "/" + label); }
}
