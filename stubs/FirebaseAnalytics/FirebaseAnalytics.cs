// Stand-in for Firebase Analytics (Firebase.Analytics): each logged event is printed as one line.
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;

        public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }
    }

    public static partial class FirebaseAnalytics
    {
        public static void LogEvent(string name)
        {
            AnalyticsLine.Print("Firebase", name, "");
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            AnalyticsLine.Print("Firebase", name, AnalyticsLine.Format(parameters.Select(p => new KeyValuePair<string, object>(p.Name, p.Value))));
        }
    }
}
