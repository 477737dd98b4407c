/*
 * Holds level and count fields plus an award text. awardIcon and Award split that text as
 * 'icon:amount' on the first read and cache both numbers.
 */
using System;

public class VIPData : Data
{
    public string remark = "";

    public string remarkAward = "";

    public int rmb = 0;

    public string award = "";

    /// <summary>
    /// 0 marks the value as not yet parsed. Either property calls jxPrice, which fills both fields,
    /// so '4:300' gives awardIcon 4 and Award 300.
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
    public int skillKill = 0;
    public int skillFuryLv = 0;
    public int skillAvatarLv = 0;
    public int skillLockLv = 0;
    public int dayLotteryTimes = 0;
    public string sketch = "";
}
