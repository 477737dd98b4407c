/*
 * IsTimeValid parses the isTimeValid text into a long on first read and caches it. When the text
 * is empty it returns -1.
 */
using UnityEngine;


public class FItemData : Data
{
    public long IsTimeValid
    {
        get
        {
            if (_isTimeValid == -1 && isTimeValid != "")
            {
                _isTimeValid = long.Parse(isTimeValid);
            }
            return _isTimeValid;
        }
    }
    public int propType = 0;

    public int playerLv = 0;

    public int vip = 0;

    public int stackMax = 1;

    public int quality = 1;

    public int gameMoney = 0;

    public string comsume = "";

    public int cdTime = 0;

    public string synthesis = "";

    public string rawItems = "";

    public int splitNum = 0;

    public string boxConsume = "";

    public string after = "";

    public string isTimeValid = "";
    public int giveAway = 0;

    public long timeValid = 0;

    /// <summary>
    /// -1 means not yet parsed, so the text is parsed again on every read for as long as the value
    /// stays -1.
    /// </summary>
    private long _isTimeValid = -1;

    public string remark = "";

}
