/// <summary>
/// Static helpers that turn gold amounts into short display strings for the UI: an amount is scaled
/// by 10^8 or 10^4 with a suffix, or grouped with commas.
/// </summary>
public class FGFTools {
    /// <summary>
    /// From 100000000 up, 123456789 becomes "1.23Y"; from 10000 up, 15000 becomes "1.50W"; smaller
    /// values, including negatives, print as plain integers.
    /// </summary>
    public static string Conversion_GoldNumToString(long goldNum)
    {
        if (goldNum >= 100000000)
        {
            return string.Format("{0:f2}Y", goldNum / 100000000.0f);
        }
        else if (goldNum >= 10000)
        {
            return string.Format("{0:f2}W", goldNum / 10000.0f);
        }
        return goldNum.ToString();
    }

    /// <summary>
    /// Same thresholds and two-decimal scaling as the method above, only with 亿 and 万 as the
    /// suffixes.
    /// </summary>
    public static string Conversion_GoldNumToString_Char(long goldNum)
    {
        if (goldNum >= 100000000)
        {
            return string.Format("{0:f2}亿", goldNum / 100000000.0f);
        }
        else if (goldNum >= 10000)
        {
            return string.Format("{0:f2}万", goldNum / 10000.0f);
        }
        return goldNum.ToString();
    }

    /// <summary>
    /// Groups digits with the culture's separator, so 1234567 becomes "1,234,567".
    /// </summary>
    public static string FormattingNumbers(long goldNum)
    {
        return string.Format("{0:0,0}",goldNum);
    }
}
