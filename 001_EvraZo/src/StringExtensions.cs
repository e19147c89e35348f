/*
 * Reads the whole part of a formatted amount such as "$1,234.00" as an int.
 */
using System.Globalization;
using System.Text;

public static class StringExtensions
{
    public static int ConvertToInt(this string value)
    {
        var sb = new StringBuilder();
        foreach (char c in value)
        {
            if (c.ToString() == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator)
                break;
            if (char.IsDigit(c) || c == '-')
                sb.Append(c);
        }
        int result;
        int.TryParse(sb.ToString(), out result);
        return result;
    }
}
