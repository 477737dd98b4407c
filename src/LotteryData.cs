/*
 * awardIcon and Award split award as 'icon:amount' on the first read of either and cache both,
 * e.g. '3:50' gives 3 and 50.
 */
using System;

public class LotteryData : Data
{
    public string award = "";
    /// <summary>
    /// 0 marks a value as not yet parsed, so a real 0 makes every read parse again.
    /// </summary>
    private int _awardIcon = 0;

    private int _award = 0;

    public int awardIcon
    {
        get
        {
            if (_awardIcon == 0)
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
            if (_award == 0)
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
