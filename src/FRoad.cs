/*
 * Turns one road template into a path: "x,z;x,z" coordinates are divided by 100 and placed at y 0,
 * so "150,-200" becomes (1.5, 0, -2). The distance is divided by 1000, and speed control entries
 * of the form "a:b,c:d" become rows of an n-by-2 array. The array stays null when no speed control
 * is given.
 */
using System;
using UnityEngine;

/// <summary>
/// 游戏路径类
/// </summary>
public class FRoad
{
	public int id;
    public int loop = 0;
    public float distance = 0;
	public Vector3[] roadPoint=null;
    public float[,] speedControl = null;

    public void setRoadInfo(FRoadData data)
    {
        id = data.id;
        loop = data.isRound;
        distance = data.dist / 1000f;
        string[] roadpoint = data.coords.Split(';');
        roadPoint = new Vector3[roadpoint.Length];
        for (int i = 0; i < roadpoint.Length; i++)
        {
            string[] sp = roadpoint[i].Split(',');
            float x = float.Parse(sp[0]) / 100f;
            float z = float.Parse(sp[1]) / 100f;
            roadPoint[i] = new Vector3(x, 0, z);
        }
        if (!string.IsNullOrEmpty(data.speedControl))
        {
            string[] sc = data.speedControl.Split(',');
            speedControl = new float[sc.Length, 2];
            for (int i = 0; i < sc.Length; i++)
            {
                string[] g = sc[i].Split(':');
                // Column 0 holds the value before the colon and column 1 the value after it.
                speedControl[i, 0] = float.Parse(g[0]);
                speedControl[i, 1] = float.Parse(g[1]);
            }
        }
    }
}
