/*
 * Pops a panel in and out with DOTween scale sequences, each three steps with a small overshoot to
 * 0.95, and plays the button sound.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationTools
{
    /// <summary>
    /// 缩放式弹出
    /// </summary>
    public static void animationShow(Transform panel, bool playSound)
    {
        if (playSound) SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
        // Starts from zero so the panel grows from nothing; the whole show takes 0.2 + 0.08 + 0.1
        // = 0.38 seconds.
        panel.localScale = Vector3.zero;
        Sequence _SQ = DOTween.Sequence();
        _SQ.Append(panel.DOScale(Vector3.one, 0.2f))
           .Append(panel.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.08f))
           .Append(panel.DOScale(Vector3.one, 0.1f));
    }

    /// <summary>
    /// 缩放关闭
    /// </summary>
    public static void animationClose(Transform panel, TweenCallback callBack)
    {
        SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
        Sequence _SQ = DOTween.Sequence();
        // The callback is appended last, so it runs only after the shrink to zero, about 0.38
        // seconds after the call.
        _SQ.Append(panel.DOScale(new Vector3(0.95f, 0.95f, 0.95f), 0.08f))
           .Append(panel.DOScale(Vector3.one, 0.1f))
           .Append(panel.DOScale(Vector3.zero, 0.2f))
           .AppendCallback(callBack);
    }
}
