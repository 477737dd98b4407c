/*
 * AwardIcon and AwardNum split award as 'icon:amount' on the first read of either and cache both.
 */
using System;


public class TitleData : Data
{
    public string award = "";

    public int icon = 0;

    /// <summary>
    /// -1 marks the value as not yet parsed; one jxPrice call fills both fields, e.g. '7:20' gives
    /// 7 and 20.
    /// </summary>
    private int _awardIcon = -1;

    private int _award = -1;
    public int AwardIcon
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

    public int AwardNum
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
        string[] szA = award.Split(':');
        _awardIcon = int.Parse(szA[0]);
        _award = int.Parse(szA[1]);
    }
}
