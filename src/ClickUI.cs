/*
 * Tests whether a screen point hits anything reported by the current EventSystem's raycasters, and
 * can return the first object hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickUI
{
    /// <summary>  
    /// 判断是否点击在UI上面  
    /// </summary>  
    public static bool IsPointerOverUIObject(Vector2 screenPosition)
    {
        // Without an EventSystem there is nothing to raycast, so the answer is false; getClickUi
        // returns null for the same reason.
        if (EventSystem.current == null)
            return false;
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// <summary>  
    /// 获取点击到的第一个ui  
    /// </summary>  
    public static GameObject getClickUi(Vector2 screenPosition)
    {
        if (EventSystem.current == null)
            return null;
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            // RaycastAll sorts its results, so the first entry is the frontmost hit.
            return results[0].gameObject;
        }
        return null;
    }


}
