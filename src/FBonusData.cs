/*
 * itemsArr parses items, comma-separated entries of colon-separated numbers, into a fixed 6×3
 * array on first read and caches it.
 */
using System;
public class FBonusData : Data
{
    private int[,] _itemsArr = null;


    public int[,] itemsArr
    {
        get
        {
            if (_itemsArr == null)
            {
                // Input may have at most 6 entries of 3 numbers each. Missing cells stay 0, e.g.
                // '1:2:3,4:5' gives rows 1,2,3 and 4,5,0.
                _itemsArr = new int[6, 3];
                string[] szA = items.Split(',');
                for (int i = 0; i < szA.Length; i++)
                {
                    string[] szC = szA[i].Split(':');
                    for (int j = 0; j < szC.Length; j++)
                    {
                        _itemsArr[i, j] = int.Parse(szC[j]);
                    }
                }
            }
            return _itemsArr;
        }
    }



    public int award = 0;

    public string items = "";
}
