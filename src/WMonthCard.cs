/*
 * Shows a goods picture with a claim button. init wires the buttons and hides the claim button.
 * showMonthCard loads the picture of goods 1 from cache or download, and only the load callback
 * reveals the image and the button. Pressing the button sends goods id 1 to redirect function
 * 10030.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class WMonthCard : GameWindow
{
    public override void init()
    {
        bg = transform.FindChild("Bg").GetComponent<RawImage>();
        getBtn = transform.FindChild("Bg/GetBtn").GetComponent<Button>();
        getBtn.gameObject.SetActive(false);
        getBtn.onClick.AddListener(btnCallBack_Get);

        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);
    }

    public void showMonthCard()
    {
        animationShow();
        // Only the load callback sets bg.enabled, so once a picture has arrived, later calls skip
        // the load; a call made before it arrives starts another load.
        if (!bg.enabled)
        {
            com.galvolor.plat.model.template.TemplGoods gold = GoldTable.instance.getGold(1);
            if (gold != null)
            {
                FileCacheManage.Manage.loadFromCacheOrDownload(gold.photoPath, 1, delegate (WWW www) {
                    bg.texture = www.texture;
                    bg.SetNativeSize();
                    bg.enabled = true;
                    getBtn.gameObject.SetActive(true);
                });
            }
        }
    }

    private void btnCallBack_Get()
    {
        SoundManager.Manage.playEffect(3);
        com.hawk.model.CommonData data = new com.hawk.model.CommonData();
        data.intNum = 1;
        RedirFuncManage.Manage.callRedirFunction(10030, data);
    }

    private void btnCallBack_close()
    {
        animationClose();
    }

    private Button getBtn = null;
    private RawImage bg = null;
}
