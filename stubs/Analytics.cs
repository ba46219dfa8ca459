// Stand-in for the Unity Analytics service (UnityEngine.Analytics): no analytics server here;
// each event is printed with its parameters.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("analytics " + customEventName + string.Concat(eventData.Select(p => $" {p.Key}={p.Value}")));
            return AnalyticsResult.Ok;
        }
    }
}
