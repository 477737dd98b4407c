/*
 * Window for the goods entry with id 52. On first show it loads a background image from that
 * entry's photoPath through the file cache. Only after the load does it enable the image and show
 * the get button. The get button forwards id 52 to redirect function 10030. A mall update with
 * isFirstGiftBay set closes the window.
 */
using UnityEngine.UI;
using UnityEngine;
using com.galvolor.plat.model.template;
using com.galvolor.plat.model.show;
using com.hawk.model;

public class WFirstPay : GameWindow
{
    RawImage firsPayBg = null;
    Button getBtn = null;
    public override void init()
    {
        firsPayBg = transform.FindChild("Bg").GetComponent<RawImage>();
        getBtn = transform.FindChild("Bg/GetBtn").GetComponent<Button>();
        getBtn.onClick.AddListener(btnCallBack_Get);
        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        PlayerDataManager.Manage.Main.UpdataMall += UpdataPlayerData_Mall;
    }

    public void showFirstPay()
    {
        base.animationShow();
        // firsPayBg.enabled marks whether the image is already loaded. If getGold returns null,
        // nothing loads and the image stays disabled.
        if (!firsPayBg.enabled) {
            TemplGoods data = GoldTable.instance.getGold(52);
            if (data != null)
            {
                FileCacheManage.Manage.loadFromCacheOrDownload(data.photoPath, 1, (www) =>
                {
                    firsPayBg.texture = www.texture;
                    firsPayBg.SetNativeSize();
                    firsPayBg.enabled = true;
                    getBtn.gameObject.SetActive(true);
                });
            }
        }
    }

    void btnCallBack_Get() {
        SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
        CommonData data = new CommonData();
        // 充值选择的Id
        data.intNum = 52;
        // intNum carries the chosen goods id to redirect function 10030.
        RedirFuncManage.Manage.callRedirFunction(10030, data);
    }

    void btnCallBack_close() {
        base.animationClose();
    }

    /// <summary>
    /// Subscribed in init. Closes the window as soon as the mall reports isFirstGiftBay.
    /// </summary>
    void UpdataPlayerData_Mall(short opconde, ShowMall mall) {
        if (mall.isFirstGiftBay) btnCallBack_close();
    }
}
