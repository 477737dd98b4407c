using System;
using UnityEngine;

/// <summary>
/// 工具方法
/// </summary>
public class Tools
{
    /// <summary>
    /// A child that fills its parent: anchors stretched from zero to one with zero offsets.
    /// </summary>
    public static GameObject creatUIFullSeneObj(string name, Transform parent)
    {
        GameObject obj = new GameObject();
        obj.name = name;
        RectTransform rt = obj.AddComponent<RectTransform>();
        rt.SetParent(parent, false);
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMax = Vector2.zero;
        rt.offsetMin = Vector2.zero;
        return obj;
    }

    public static Vector3 cleanY(Vector3 v)
    {
        return new Vector3(v.x, 0, v.z);
    }

    public static Vector3 GetRotateVector(Vector3 eulerAngles, Vector3 dir)
    {
        return Quaternion.Euler(eulerAngles) * dir;
    }

    /// <summary>
    /// Which side of the line A→B the point lies on, on the x-z plane seen from above: positive on
    /// the right, negative on the left, 0 on the line.
    /// </summary>
    public static float EvaluatePointToLine(float px, float pz, float ax, float az, float bx, float bz)
    {
        return (px - ax) * (bz - az) - (pz - az) * (bx - ax);
    }

    /// <summary>
    /// count random points on the x-z plane within radius of center (on the circle itself when
    /// onEdge).
    /// </summary>
    public static Vector3[] getRandomPointOnCircle(Vector3 center, float radius, int count, float minGap, bool onEdge = false)
    {
        return randomPoints(count, minGap, () =>
        {
            double a = UnityEngine.Random.Range(0f, 2 * (float)Math.PI);
            float r = onEdge ? radius : radius * (float)Math.Sqrt(UnityEngine.Random.value);
            return center + new Vector3(r * (float)Math.Cos(a), 0, r * (float)Math.Sin(a));
        });
    }

    /// <summary>
    /// count random points on the x-y plane in the size-wide rectangle around center (on its border
    /// when onEdge).
    /// </summary>
    public static Vector3[] getRandomPositionsInRect(Vector3 center, Vector2 size, int count, float minGap, bool onEdge)
    {
        return randomPoints(count, minGap, () =>
        {
            float x = UnityEngine.Random.Range(-0.5f, 0.5f);
            float y = onEdge ? (UnityEngine.Random.value < 0.5f ? -0.5f : 0.5f) : UnityEngine.Random.Range(-0.5f, 0.5f);
            return center + new Vector3(x * size.x, y * size.y, 0);
        });
    }

    /// <summary>
    /// Up to ten draws a point to keep minGap from the points before it; the last draw stays either
    /// way.
    /// </summary>
    private static Vector3[] randomPoints(int count, float minGap, Func<Vector3> draw)
    {
        Vector3[] points = new Vector3[count];
        for (int i = 0; i < count; i++)
        {
            for (int tries = 0; tries < 10; tries++)
            {
                points[i] = draw();
                int j = 0;
                while (j < i && Vector3.Distance(points[i], points[j]) >= minGap)
                    j++;
                if (j == i)
                    break;
            }
        }
        return points;
    }

    /// <summary>
    /// The point in the canvas's local space (its centre is 0,0) that the world point is drawn at.
    /// </summary>
    public static Vector3 worldPointToUiPoint(Vector3 world, Canvas canvas)
    {
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.transform as RectTransform,
            Camera.main.WorldToScreenPoint(world), canvas.worldCamera, out local);
        return local;
    }

    public static Texture2D Base64StringToTexture2D(string base64)
    {
        Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
        texture.LoadImage(Convert.FromBase64String(base64));
        return texture;
    }
}
