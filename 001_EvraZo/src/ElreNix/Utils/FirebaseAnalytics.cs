using System;
using System.Collections.Generic;
using System.Linq;

namespace ElreNix.Utils
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name, Dictionary<string, object> parameters)
        {
            Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameters.Select(ToParameter).ToArray());
        }

        private static Firebase.Analytics.Parameter ToParameter(KeyValuePair<string, object> item)
        {
            switch (item.Value)
            {
                case int or long or short or byte or bool:
                    return new Firebase.Analytics.Parameter(item.Key, Convert.ToInt64(item.Value));
                case float or double or decimal:
                    return new Firebase.Analytics.Parameter(item.Key, Convert.ToDouble(item.Value));
                default:
                    return new Firebase.Analytics.Parameter(item.Key, Convert.ToString(item.Value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }
    }
}
