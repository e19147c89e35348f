// Shared by the analytics stand-ins: prints one line a call, `[analytics] <sdk> <event> <parameters>`.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal static class AnalyticsLine
{
    public static void Print(string sdk, string eventName, string parameters)
    {
        Console.WriteLine(("[analytics] " + sdk + " " + eventName + " " + parameters).TrimEnd());
    }

    public static string Format(IEnumerable<KeyValuePair<string, object>> values)
    {
        if (values == null) return "";
        return string.Join(" ", values.Select(kv => kv.Key + "=" + Format(kv.Value)));
    }

    public static string Format(object value)
    {
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
