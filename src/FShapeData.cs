/*
 * Shape turns coords, a list of integer 'x,y' pairs separated by semicolons, into points on the XZ
 * plane divided by 100. It parses once, on the first read.
 */
using System;
using UnityEngine;

public class FShapeData : Data
{

    private Vector3[] _shape = null;

    public Vector3[] Shape
    {
        get
        {
            if (_shape == null)
            {
                string[] szA = coords.Split(';');
                _shape = new Vector3[szA.Length];
                for (int i = 0; i < szA.Length; i++)
                {
                    string[] szC = szA[i].Split(',');
                    // For example, '150,-200' gives (1.5, 0, -2).
                    float x = int.Parse(szC[0]) / 100f;
                    float y = int.Parse(szC[1]) / 100f;
                    _shape[i] = new Vector3(x, 0, y);
                }
            }
            return _shape;
        }
    }
    public string coords = "";
}
