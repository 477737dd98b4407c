/*
 * StartPoint parses the start text into a Vector3 on its first read and caches it.
 */
using System;
using System.Globalization;
using UnityEngine;

public class ItemRecvData : Data
{
    public int type = 0;

    public string title = "";

    public string start = "";

    private Vector3 _start = Vector3.zero;

    /// <summary>
    /// A separate flag guards the parse instead of a sentinel value, so a start that parses to the
    /// zero vector is not parsed again.
    /// </summary>
    private bool init = true;

    /// <summary>
    /// Parsed once from start as 'x,y,z' floats using the invariant culture. An empty start leaves
    /// Vector3.zero.
    /// </summary>
    public Vector3 StartPoint
    {
        get
        {
            if (init)
            {
                if (!string.IsNullOrEmpty(start))
                {
                    // Needs at least three comma-separated parts, e.g. '1.5,0,-2' gives (1.5, 0,
                    // -2).
                    string[] szA = start.Split(',');
                    float x = float.Parse(szA[0], CultureInfo.InvariantCulture);
                    float y = float.Parse(szA[1], CultureInfo.InvariantCulture);
                    float z = float.Parse(szA[2], CultureInfo.InvariantCulture);
                    _start = new Vector3(x, y, z);
                }
                init = false;
            }
            return _start;
        }
    }
}
