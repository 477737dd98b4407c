/*
 * Shakes the attached camera by moving its viewport rect to a random offset each frame while a
 * countdown runs, then restores the full rect (0,0,1,1). The countdown, delta and busy flag are
 * static, so Shake can be called from anywhere, and calls made during a running shake are ignored.
 */
using UnityEngine;

public class ShakeCamera : MonoBehaviour {

    private Camera cam;
    private bool _offset = false;
    /// <summary>
    /// Starting at 1 means a camera shakes for about a second with the default delta from its first
    /// Update.
    /// </summary>
    private static float _shakeTime = 1f;
    private static Vector2 _shakeDelta = new Vector2(0.02f, 0.02f);
    private static bool shakeing = false;

    void Awake()
    {
        cam = transform.GetComponent<Camera>();
    }

    void Update()
    {
        if (_shakeTime > 0f)
        {
            // The x and y offsets are fractions of the screen, within plus or minus the delta on
            // each axis.
            cam.rect = new Rect(_shakeDelta.x * (-1f + 2f * Random.value), _shakeDelta.y * (-1f + 2f * Random.value), 1f, 1f);
            _offset = true;
            _shakeTime -= Time.deltaTime;
            if (_shakeTime <= 0f)
            {
                shakeing = false;
                cam.rect = new Rect(0, 0, 1, 1);
                _offset = false;
            }
        }
        else if (_offset)
        {
            _offset = false;
            cam.rect = new Rect(0, 0, 1, 1);
        }
    }

    public static void Shake()
    {
        if (shakeing == false)
        {
            shakeing = true;
            _shakeTime = 0.6f;
            _shakeDelta = new Vector2(0.08f, 0.05f);
        }
    }

    public static void Shake(float shakeTime, Vector2 shakeDelta)
    {
        if (shakeing == false)
        {
            shakeing = true;
            _shakeTime = shakeTime;
            _shakeDelta = shakeDelta;
        }
    }
}
