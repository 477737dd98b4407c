/*
 * Holds fixed two-element anchor pairs for the four corners; each pair repeats one point, so the
 * minimum and maximum anchors coincide.
 */
using UnityEngine;

public class AnchoredTools
{
    /// <summary>
    /// Static initializers run in textual order, so these two must stay above the arrays that are
    /// built from them.
    /// </summary>
    public static Vector2 zeroOne = new Vector2(0, 1);
    public static Vector2 oneZero = new Vector2(1, 0);

    /// <summary>
    /// 锚点定在左下
    /// </summary>
    public static Vector2[] LeftDown = new Vector2[2] { Vector2.zero, Vector2.zero };
    /// <summary>
    /// 锚点定在左上
    /// </summary>
    public static Vector2[] LeftUp = new Vector2[2] { zeroOne, zeroOne };
    /// <summary>
    /// 锚点定在右下
    /// </summary>
    public static Vector2[] RightDown = new Vector2[2] { oneZero, oneZero };
    /// <summary>
    /// 锚点定在右上
    /// </summary>
    public static Vector2[] RightUp = new Vector2[2] { Vector2.one, Vector2.one };
}
