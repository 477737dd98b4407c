/*
 * Three properties parse lazily and cache their result. IconId takes the number after the first
 * '_' in icon, getTaskTarget takes the first comma-separated number of param, and awardArr turns
 * the comma-separated 'id:count' pairs of award into an N×2 array.
 */
using System;
using UnityEngine;


public class TaskData : Data
{
    public int type = 0;

    public int funcId = 0;

    public string param = "";

    public int activity = 0;

    public string award = "";

    public string icon = "";

    public int nextId = 0;

    private int taskTarget = 0;

    /// <summary>
    /// IconId parses again while its value is 0, and getTaskTarget while its value is 0 or below.
    /// </summary>
    private int _Iconid = 0;

    private int[,] _awardArr = null;

    public int IconId
    {
        get
        {
            if (_Iconid == 0)
            {
                jxPrice();
            }
            return _Iconid;
        }
    }
    private void jxPrice()
    {
        // For example, 'x_12' gives 12; an icon with no '_' throws.
        string[] szA = icon.Split('_');
        _Iconid = int.Parse(szA[1]);
    }
    public int getTaskTarget
    {
        get
        {
            if (taskTarget <= 0)
            {
                string[] szA = param.Split(',');
                taskTarget = int.Parse(szA[0]);
            }
            return taskTarget;
        }
    }

    public int[,] awardArr
    {
        get
        {
            if (_awardArr == null)
            {
                // For example, '1001:50,1002:3' gives {{1001,50},{1002,3}}.
                string[] awardC = award.Split(',');
                _awardArr = new int[awardC.Length, 2];
                for (int j = 0; j < awardC.Length; j++)
                {
                    string[] aC = awardC[j].Split(':');
                    _awardArr[j, 0] = int.Parse(aC[0]);
                    _awardArr[j, 1] = int.Parse(aC[1]);
                }
            }
            return _awardArr;
        }
    }
}
