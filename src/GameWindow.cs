/*
 * Base behaviour for UI windows. It shows a window by moving it to the top of its siblings and
 * activating it, optionally with a slide-up or scale animation, and it hides a window by
 * deactivating it rather than destroying it. The scale animations act on the first child, which is
 * taken to be the visible panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class GameWindow : MonoBehaviour
{
    /// <summary>
    /// 初始化
    /// </summary>
    public virtual void init()
    {
      
    }


    public System.Action closeAction = null;

    /// <summary>
    /// 销毁窗口   
    /// </summary>
    public void destroy()
    {
        if (gameObject != null)
        {
            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void colse()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置窗口在同一层级最上面并展示出来
    /// </summary>
    public void toTopShow()
    {
        // An index past the last slot is clamped to the last one, so the window draws above its
        // siblings.
        transform.SetSiblingIndex(transform.parent.childCount);
        gameObject.SetActive(true);
    }

    public void moveUpShow(float time)
    {
        toTopShow();
        RectTransform _rtf = transform as RectTransform;
        // Starts one camera height below the centre and slides up to zero.
        _rtf.anchoredPosition3D = new Vector3(0, -WindowManage.CameraHeight, 0);
        _rtf.DOAnchorPosY(0, time);
    }

    /// <summary>
    /// OnKill fires when the tween finishes and is killed, or when it is killed early, so the
    /// window is deactivated either way.
    /// </summary>
    public void moveUpClose(float time)
    {
        (transform as RectTransform).DOAnchorPosY(WindowManage.CameraHeight, time)
                             .OnKill(colse);
    }
   
    

    public void animationShow()
    {
        toTopShow();
        Transform panel = transform.GetChild(0);
        AnimationTools.animationShow(panel, true);
    }

    public void animationClose()
    {
      
        // closeAction fires once and is cleared before the animation starts, so it runs at once
        // even though colse waits for the tween.
        if (closeAction != null)
            closeAction();
        closeAction = null;
        Transform panel = transform.GetChild(0);
        AnimationTools.animationClose(panel, colse);
    }

  
   

    public void scrollManage()
    {
        ScrollRect scrollRect = transform.GetChild(0).FindChild("Scroll View").GetComponent<ScrollRect>();
        scrollRect.movementType = ScrollRect.MovementType.Elastic;
    }

   


}
