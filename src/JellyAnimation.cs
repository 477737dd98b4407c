/*
 * Gives an object a one-shot squash-and-stretch wobble by driving its X and Y scale from two
 * keyframed curves, then removes the component. Update evaluates both curves at runTime, which
 * rises from 0 past 1 at a speed set by timeCoefficient, while deformationCoefficient scales how
 * far the object deforms. The curves are static, built once on first use and shared by every
 * instance.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// 果冻动画，仅限场景游Fish内游戏物体使用
/// </summary>
public class JellyAnimation : MonoBehaviour
{
    int tangentModeAuto = 10;
    static AnimationCurve _curveX = null;
    static AnimationCurve _curveY = null;

    public float deformationCoefficient = 1f;
    public float timeCoefficient = 1f;
    /// <summary>
    /// Normalized progress along the curves; the component destroys itself once this exceeds 1.
    /// </summary>
    private float runTime = 0f;

    private void Start()
    {
        runTime = 0f;
    }

    private void Update()
    {
        // With deformationCoefficient 1 at runTime 0.33, X evaluates to -0.4 and Y to 0.1, giving
        // a scale of 0.6 by 1.1.
        float scaleX = 1f + curveX.Evaluate(runTime) * deformationCoefficient;
        float scaleY = 1f + curveY.Evaluate(runTime) * deformationCoefficient;
        transform.localScale = new Vector3(scaleX, scaleY, 1);

        // With timeCoefficient 1 the wobble lasts about one second; a value of 2 halves that.
        runTime += Time.deltaTime * timeCoefficient;
        if (runTime > 1f)
        {
            // Only this component is removed; the object keeps the scale set earlier in this
            // frame.
            Destroy(this);
        }
    }

    /// <summary>
    /// Every key uses the same tangentMode value; X and Y keys share their times but alternate in
    /// sign, so one axis shrinks while the other grows, and both start and end at 0.
    /// </summary>
    AnimationCurve curveX
    {
        get
        {
            if (_curveX == null)
            {
                Keyframe[] k = new Keyframe[8];
                k[0] = new Keyframe(0f, 0f);
                k[0].tangentMode = tangentModeAuto;
                k[1] = new Keyframe(0.17f, 0.1f);
                k[1].tangentMode = tangentModeAuto;
                k[2] = new Keyframe(0.33f, -0.4f);
                k[2].tangentMode = tangentModeAuto;
                k[3] = new Keyframe(0.5f, 0.1f);
                k[3].tangentMode = tangentModeAuto;
                k[4] = new Keyframe(0.67f, -0.2f);
                k[4].tangentMode = tangentModeAuto;
                k[5] = new Keyframe(0.75f, 0.1f);
                k[5].tangentMode = tangentModeAuto;
                k[6] = new Keyframe(0.83f, -0.15f);
                k[6].tangentMode = tangentModeAuto;
                k[7] = new Keyframe(1f, 0f);
                k[7].tangentMode = tangentModeAuto;
                _curveX = new AnimationCurve(k);
            }
            return _curveX;
        }
    }

    AnimationCurve curveY
    {
        get
        {
            if (_curveY == null)
            {
                Keyframe[] k = new Keyframe[8];
                k[0] = new Keyframe(0f, 0f);
                k[0].tangentMode = tangentModeAuto;
                k[1] = new Keyframe(0.17f, -0.4f);
                k[1].tangentMode = tangentModeAuto;
                k[2] = new Keyframe(0.33f, 0.1f);
                k[2].tangentMode = tangentModeAuto;
                k[3] = new Keyframe(0.5f, -0.4f);
                k[3].tangentMode = tangentModeAuto;
                k[4] = new Keyframe(0.67f, 0.1f);
                k[4].tangentMode = tangentModeAuto;
                k[5] = new Keyframe(0.75f, -0.15f);
                k[5].tangentMode = tangentModeAuto;
                k[6] = new Keyframe(0.83f, 0.1f);
                k[6].tangentMode = tangentModeAuto;
                k[7] = new Keyframe(1f, 0f);
                k[7].tangentMode = tangentModeAuto;
                _curveY = new AnimationCurve(k);
            }
            return _curveY;
        }
    }
}
