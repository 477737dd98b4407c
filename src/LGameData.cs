/*
 * minConsume reads the first comma-separated number of consumeArray on first use and caches it,
 * e.g. '100,500,1000' gives 100.
 */
using System;

public class LGameData : Data
{

    public int gameId = 0;

    public int consumeId = 0;

    public int lv = 0;

    public int gamemoneyMin = 0;

    public int gamemoneyMax = 0;

    public string consumeArray = "";

    public int betLimit = 0;

    /// <summary>
    /// 0 means not yet parsed, so a first value of 0 is parsed again on every read.
    /// </summary>
    private int _minConsume = 0;

    public int minConsume
    {
        get
        {
            if (_minConsume == 0)
            {
                string[] szA = consumeArray.Split(',');
                _minConsume = int.Parse(szA[0]);
            }
            return _minConsume;
        }
    }

    public int res = 0;

    public int audio = 0;
}
