/*
 * Settings window. init wires the music toggle and the redeem, switch-account, quit and close
 * buttons, then shows or hides each one according to channel permissions and native SDK flags. The
 * toggle mirrors SoundManager.SavePlayState, where 0 means on. Changing the toggle stores the new
 * state and slides the knob. A contact image is fetched through the file cache and assigned when
 * its callback fires. showSet only plays the opening animation.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using com.hawk.model;
using NetTool;
using ProtoBuf;

public class WSet : GameWindow
{
    RectTransform swithTm = null;

    public override void init()
    {
        swithTm = transform.FindChild("Panel/Centre/Up/Switch/Toggle") as RectTransform;
        Toggle toggle = swithTm.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(onToggleValueChanged);
        // This is set after the listener is attached, so if the stored state changes the toggle's
        // current value, onToggleValueChanged runs with its sound and tween.
        toggle.isOn = SoundManager.Manage.SavePlayState <= 0;

        Button btnExchange = transform.FindChild("Panel/Centre/Up/ExchangeBtn").GetComponent<Button>();
        btnExchange.onClick.AddListener(btnCallBack_Exchange);
        if (ChannelPermission.Manage.getPermission("RedeemCode") == 0)
        {
            //没有兑换券权限
            btnExchange.gameObject.SetActive(false);
        }


        Button btnQuit = transform.FindChild("Panel/Centre/Btns/QuitBtn").GetComponent<Button>();
        btnQuit.onClick.AddListener(btnCallBack_Quit);

        Button btnSwitch = transform.FindChild("Panel/Centre/Btns/SwitchBtn").GetComponent<Button>();
        // Switching accounts needs both the channel permission and the SDK flag. Without the
        // permission the button is hidden; with the permission but no SDK flag, the listener is
        // added but the button is still hidden.
        if (ChannelPermission.Manage.getPermission("HaveChangeAccount") == 1)
        {
            //有切换账号权限
            btnSwitch.onClick.AddListener(() =>
            {
                NativeConnect.Connect.callChangeAccount();
            });
            if (!NativeConnect.Connect.UseSdk_ChangeAccount)
            {
                btnSwitch.gameObject.SetActive(false);
            }
        }
        else
        {
            btnSwitch.gameObject.SetActive(false);
        }

        Button btnClose = transform.FindChild("Panel/CloseBtn").GetComponent<Button>();
        btnClose.onClick.AddListener(btnCallBack_Close);


        Transform down = transform.FindChild("Panel/Centre/Down");
        //客服展示
        Image contact = down.FindChild("contact").GetComponent<Image>();
        string path = string.Format("http://{0:s}DTcontact{1:s}.png", ChannelConfig.Manage.getConfig("ResPath"), ChannelConfig.Manage.getConfig("DTcontact"));
        // The sprite is replaced only once the cached or downloaded texture arrives. It covers the
        // whole texture and has a centred pivot.
        FileCacheManage.Manage.loadFromCacheOrDownload(path, 1, delegate (WWW www)
        {
            Texture2D txd = www.texture;
            Sprite spr = Sprite.Create(txd, new Rect(0, 0, txd.width, txd.height), new Vector2(0.5f, 0.5f));
            contact.sprite = spr;
        });


        //渠道权限
        if (ChannelPermission.Manage.getPermission("CPInfo") == 0)
        {
            // Without the CPInfo permission, every child of the lower panel is hidden, including
            // the contact image.
            for (int i = 0; i < down.childCount; i++)
            {
                down.GetChild(i).gameObject.SetActive(false);
            }
        }

        if (ChannelPermission.Manage.getPermission("QuitGame") == 0)
        {
            //隐藏“退出游戏”
            btnQuit.gameObject.SetActive(false);
        }
    }

    // Toggle开关事件
    private void onToggleValueChanged(bool isOn)
    {
        //音效
        SoundManager.Manage.playEffect(3);
        //背景音乐
        if (isOn)
        {
            // On stores 0 and slides the knob to x 30; off stores 1 and slides it to x -35. Each
            // move lasts half a second after a 0.1 second delay.
            SoundManager.Manage.SavePlayState = 0;
            swithTm.DOAnchorPosX(30, 0.5f).SetDelay(0.1f);
        }
        else
        {
            SoundManager.Manage.SavePlayState = 1;
            swithTm.DOAnchorPosX(-35, 0.5f).SetDelay(0.1f);
        }
    }

    /// <summary>
    /// 兑换
    /// </summary>
    void btnCallBack_Exchange()
    {
        //音效
        SoundManager.Manage.playEffect(3);

        // The redeem window is parented to this window's parent rather than to this window, and it
        // opens with an empty code.
        WindowManage.Manage.createWindow<WConvert>(WindowID.Convert, delegate (WConvert wConvert)
        {
            wConvert.showConvert("");
        }, transform.parent);
    }
    /// <summary>
    /// 退出游戏
    /// </summary>
    void btnCallBack_Quit()
    {
        // Uses the native SDK exit when that flag is set; otherwise it only shows a tip.
        if (NativeConnect.Connect.UseSdk_Exit)
        {
            NativeConnect.Connect.callExit();
        }
        else
        {
            NotifyManage.Manage.notifyTips(86);
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void btnCallBack_Close()
    {
        animationClose();
    }

    public void showSet()
    {
        animationShow();
    }
}
