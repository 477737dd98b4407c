/*
 * OpenItem parses openItem, a list of 'a:b' pairs separated by semicolons, into an N×2 array on
 * first read and caches it. For example, '1:5;2:10' gives {{1,5},{2,10}}.
 */
using System;


public class FBetLvData : Data
{
    public int[,] OpenItem
    {
        get
        {
            if (_openItem == null)
            {
                string[] szA = openItem.Split(';');
                _openItem = new int[szA.Length, 2];
                for (int i = 0; i < szA.Length; i++)
                {
                    string[] aA = szA[i].Split(':');
                    _openItem[i, 0] = int.Parse(aA[0]);
                    _openItem[i, 1] = int.Parse(aA[1]);
                }
            }
            return _openItem;
        }
    }
    public int rate = 0;

    public string openItem = "";

    public string addSuccItem = "";

    public int addSuccRate = 0;

    public int baseSuccRate = 0;

    public string bigArenaAddRate = "";

    public string awardItem = "";

    /// <summary>
    /// Null until OpenItem first runs; later changes to openItem are not parsed again.
    /// </summary>
    private int[,] _openItem = null;
}
