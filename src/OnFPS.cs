/*
 * Watches the frame rate and, if it drops under 25, turns off this object's light shadows,
 * switches to quality level 1 and removes itself.
 */
using UnityEngine;

public class OnFPS : MonoBehaviour
{
    private Light _light = null;

    /// <summary>
    /// 每隔多长时间检测一次
    /// </summary>
    public float fpsMeasuringDelta = 1.0f;
    public bool isRuning = true;

    private int m_FrameCount = 0;
    private float m_FPS = 0.0f;
    private float timePassed;

    void Start()
    {
        timePassed = 0.0f;
        _light = transform.GetComponent<Light>();
    }

    void Update()
    {
        if (isRuning)
        {
            m_FrameCount = m_FrameCount + 1;
            timePassed = timePassed + Time.deltaTime;

            // Averages over the whole window: 20 frames in 1.05 seconds gives about 19 fps, which
            // triggers the downgrade.
            if (timePassed > fpsMeasuringDelta)
            {
                m_FPS = m_FrameCount / timePassed;

                timePassed = 0.0f;
                m_FrameCount = 0;
                //如果fps低于25就切换
                if (m_FPS < 25)
                {
                    // Expects a Light on the same GameObject, fetched once in Start.
                    _light.shadows = LightShadows.None;
                    QualitySettings.SetQualityLevel(1, true);
                    isRuning = false;
                    Destroy(this);
                }
            }
        }
    }
}
