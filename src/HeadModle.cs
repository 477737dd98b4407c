/*
 * Shows a player's head using a default Image and a RawImage for the loaded texture, and forwards
 * button clicks to one replaceable callback. Both setters first look up the child components on
 * demand. A path is loaded through HeadImageManage, with setHeadImage as the callback.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// 头像Model
/// </summary>
public class HeadModle : MonoBehaviour {

    private Image defaultImage = null;
    private RawImage playerImage = null;

    private Action _btnCallback_Head = null;

    private void init() {
        // defaultImage doubles as the already-initialised flag, so the click listener is added
        // only once.
        if (defaultImage == null) {
            Button btn = this.transform.GetComponent<Button>();
            btn.onClick.AddListener(btnCallback_Head);
            defaultImage = this.transform.FindChild("DefaultImage").GetComponent<Image>();
            playerImage = this.transform.FindChild("PlayerImage").GetComponent<RawImage>();
        }
    }

    private void btnCallback_Head() {
        if (_btnCallback_Head != null) _btnCallback_Head();
    }

    /// <summary>
    /// 设置显示的头像
    /// </summary>
    /// <param name="headPath"></param>
    public void setHeadImageByPath(string headPath) {
        init();
        // The default is shown before any load starts, so an empty path leaves it in place and it
        // stays until the callback delivers a texture.
        defaultImage.enabled = true;
        this.playerImage.texture = null;
        this.playerImage.enabled = false;
        if (!string.IsNullOrEmpty(headPath)) {
            HeadImageManage.Manage.loadPlayHeadImage(headPath, setHeadImage);
        }
    }

    /// <summary>
    /// 设置显示的头像
    /// </summary>
    /// <param name="texture">图像</param>
    public void setHeadImage(Texture2D texture) {
        init();
        if (texture == null) {
            defaultImage.enabled = true;
            this.playerImage.texture = null;
            this.playerImage.enabled = false;
        } else {
            defaultImage.enabled = false;
            this.playerImage.enabled = true;
            this.playerImage.texture = texture;
        }
    }

    /// <summary>
    /// 添加按钮点击事件
    /// </summary>
    /// <param name="callback"></param>
    public void addButtonCallback(Action callback) {
        // Replaces any earlier callback; null makes clicks do nothing.
        _btnCallback_Head = callback;
    }
}
