/*
 * Parses the award text lazily. Reading awardIcon or Award first splits the first comma-separated
 * entry of award as 'icon:amount' and caches both numbers.
 */
using System;

public class CheckinData : Data
{
    public string award = "";

    public int vipLv = 0;

    public int vipAdd = 0;

    /// <summary>
    /// -1 marks the value as not yet parsed; a parsed value of -1 would be parsed again on every
    /// read.
    /// </summary>
    private int _awardIcon = -1;

    private int _award = -1;

    public int awardIcon
    {
        get
        {
            if (_awardIcon == -1)
            {
                jxPrice();
            }
            return _awardIcon;
        }
    }

    public int Award
    {
        get
        {
            if (_award == -1)
            {
                jxPrice();
            }
            return _award;
        }
    }

    private void jxPrice()
    {
        string[] szA = award.Split(',');
        // Only the first entry is used, e.g. '5:100,6:2' gives icon 5 and amount 100.
        string[] szC = szA[0].Split(':');
        _awardIcon = int.Parse(szC[0]);
        _award = int.Parse(szC[1]);
    }
}
