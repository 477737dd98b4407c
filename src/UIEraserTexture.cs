/*
 * Turns a UI Image into a scratch-off layer. Awake builds an opaque mask texture that Reset hands
 * to the material as _RendTex. While the pointer is held, each frame's pointer position becomes a
 * texture pixel, and Draw clears the alpha around it. Draw also records well-spaced scratch
 * points. autosmear then uses their count to decide whether to wipe the whole layer by shrinking
 * fillAmount.
 */
using System.Collections.Generic;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class UIEraserTexture : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Size of the square scanned around the pointer; only pixels within 20 of its centre are
    /// cleared.
    /// </summary>
    private int brushScale = 120;
    private float iMageSize = 0;
    private bool isMove = false;

    private Image image = null;

    private Texture2D texRender;
    private RectTransform mRectTransform;
    private Canvas canvas;

    private Vector2 end = Vector2.zero;
    private Dictionary<Vector2, int> dictionary;

    void Awake()
    {
        mRectTransform = this.GetComponent<RectTransform>();
        // Needs a GameObject named MainCanvas with a Canvas; its worldCamera is used to convert
        // screen points.
        canvas = GameObject.Find("MainCanvas").GetComponent<Canvas>();
        image = this.transform.GetComponent<Image>();
        texRender = new Texture2D(image.mainTexture.width, image.mainTexture.height, TextureFormat.ARGB32, true);

        // Threshold on the number of recorded scratch points for autosmear; for a 400×300 texture
        // it is 120000 × 0.7 / 800 = 105.
        iMageSize = (image.mainTexture.width * image.mainTexture.height) * 0.7f / (400 * 2);
        Reset();
    }

    public void OnPointerDown(PointerEventData data)
    {
        isMove = true;
    }
    public void OnPointerUp(PointerEventData data)
    {
        isMove = false;

        // Draws once more at the release position, since Update stops drawing as soon as isMove is
        // false.
        OnMouseMove(data.position);
    }
    void Update()
    {
        if (isMove)
        {
            OnMouseMove(Input.mousePosition);
        }
    }
    //image转为local坐标
    private Vector2 ConvertSceneToUI(Vector3 posi)
    {
        Vector2 localPos;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    mRectTransform,
                    posi,
                    canvas.worldCamera,
                    out localPos))
        {
            return localPos;
        }
        // A failed conversion returns zero, which OnMouseMove maps to the texture centre.
        return Vector2.zero;
    }

    private void OnMouseMove(Vector2 position)
    {
        end = ConvertSceneToUI(position);
        // Adding half the texture size turns a centre-based local point into a pixel index. This
        // matches only when the rect is centred on its pivot and is as large as the texture in
        // pixels.
        float x = end.x + texRender.width / 2;
        float y = end.y + texRender.height / 2;
        Draw(x, y);
    }
    public void Reset()
    {
        // Restores full fill and an empty point set, and makes every mask pixel opaque while
        // keeping its colour.
        image.fillAmount = 1f;
        dictionary = new Dictionary<Vector2, int>();
        for (int i = 0; i < texRender.width; i++)
        {
            for (int j = 0; j < texRender.height; j++)
            {
                Color color = texRender.GetPixel(i, j);
                color.a = 1f;
                texRender.SetPixel(i, j, color);
            }
        }

        texRender.Apply();
        image.material.SetTexture("_RendTex", texRender);

    }
    private void Draw(float posX, float posY)
    {
        Rect brush = new Rect(posX, posY, brushScale, brushScale);
        float brushScale_2 = brushScale / 2;
        brush.position -= new Vector2(brushScale_2, brushScale_2);
        for (int i = (int)(brush.xMin); i < (int)(brush.xMax); i++)
        {
            for (int j = (int)(brush.yMin); j < (int)(brush.yMax); j++)
            {
                // Pixels more than 20 from the brush centre are skipped, so only a disc is cleared
                // inside the 120-unit square.
                bool decide = Vector2.Distance(new Vector2(i, j), brush.center) > 20f;
                if (i < 0 || i > texRender.width || j < 0 || j > texRender.height || decide)
                {
                    continue;
                }

                Color color = texRender.GetPixel(i, j);
                color.a = 0f;
                texRender.SetPixel(i, j, color);
            }
        }
        texRender.Apply();
        image.material.SetTexture("_RendTex", texRender);

        // Only points inside the texture are recorded. A new point is kept only if no recorded
        // corner lies within 50 units, so the count grows with scratched area rather than with
        // time.
        if (posX >= 0f && posX <= texRender.width && posY >= 0f && posY <= texRender.height)
        {
            if (dictionary != null && !dictionary.ContainsKey(brush.position))
            {
                foreach (var value in dictionary.Keys)
                {
                    if (Vector2.Distance(value, brush.position) < 50f)
                    {
                        return;
                    }
                }
                dictionary.Add(brush.position, 0);
            }
        }
    }

    public void autosmear()
    {
        // The layer is wiped only when fewer points than iMageSize were recorded; a well-scratched
        // layer stays as it is.
        if (dictionary != null && dictionary.Keys.Count < iMageSize)
        {
            StartCoroutine(ienumerator());
        }
    }
    IEnumerator ienumerator()
    {
        // Steps of 0.1 every 0.05 s empty the image in about half a second. Nulling the dictionary
        // afterwards stops Draw from recording and autosmear from running until Reset.
        while (image.fillAmount > 0)
        {
            image.fillAmount -= 0.1f;
            image.fillAmount = Mathf.Clamp01(image.fillAmount);
            yield return new WaitForSeconds(0.05f);
        }
        dictionary.Clear();
        dictionary = null;
    }
}
