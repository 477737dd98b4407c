/*
 * Window that offers one goods item for purchase. ShowLuckBag stores the goods id, loads its
 * picture from cache or download, opens the window and starts a countdown read from
 * FLuckBag.remainTime. The buy button passes the stored id to a redirect function, which opens the
 * purchase view.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.hawk.model;

public class WLuckBag : GameWindow {

    public override void init() {
        minuteText = transform.FindChild("Bg/rawImage/Minute").GetComponent<Text>();
        secondText = transform.FindChild("Bg/rawImage/Second").GetComponent<Text>();
        rawImage = transform.FindChild("Bg/rawImage").GetComponent<RawImage>();
        buyBtn = transform.FindChild("Bg/BuyBtn").gameObject;
        Button btnBuy = buyBtn.GetComponent<Button>();
        btnBuy.onClick.AddListener(btnCallBack_buy);
        Button btnClose = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        btnClose.onClick.AddListener(btnCallBack_close);
    }


    private void btnCallBack_buy() {

        CommonData cd = new CommonData();
        cd.intNum = gooldid;
        RedirFuncManage.Manage.callRedirFunction(10030, cd); //打开购买界面
    }
    private void btnCallBack_close() {
        animationClose();
    }

    public void ShowLuckBag(com.galvolor.plat.model.template.TemplGoods tg) {
        gooldid = tg.id;
        // The picture and buy button are activated only in the load callback, after the texture
        // has arrived.
        FileCacheManage.Manage.loadFromCacheOrDownload(tg.photoPath, 1, (WWW www) => {
            rawImage.texture = www.texture;
            rawImage.SetNativeSize();
            rawImage.gameObject.SetActive(true);
            buyBtn.SetActive(true);
        }
        );
        animationShow();
        StartCoroutine(startTime());
    }

    private IEnumerator startTime() {
        // Refreshes both texts every frame while time remains; for example, 125 seconds shows 2
        // and 5. Once remainTime reaches 0 the loop ends and the texts stop updating.
        while (FLuckBag.remainTime > 0) {
            minuteText.text = "" + FLuckBag.remainTime / 60;
            secondText.text = "" + FLuckBag.remainTime % 60;
            yield return 0;
        }

    }



    private Text minuteText = null;
    private Text secondText = null;
    private RawImage rawImage = null;
    private GameObject buyBtn = null;
    private int gooldid = 0;
}
