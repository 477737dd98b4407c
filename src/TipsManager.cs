using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Values are not contiguous, running from -1 to 101, so they cannot index an array.
/// </summary>
public enum TipsType
{
    // 弹在指定位置，位置由指定位置参数决定
    FT_AtPosition = -1,
    // 一个按扭
    OneButtonBox = 1,
    // 二个按扭
    TwoButtonBox = 2,
    // 公告
    Affiche = 3,
    // 中间提示
    FT_SceneMiddle = 101
}
