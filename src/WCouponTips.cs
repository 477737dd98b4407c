/*
 * Shows a guide tip whose start button advances the player's guide step by one on the server.
 * After a short coroutine delay it calls redirect function 4641 with the value 6400 and closes the
 * window.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using com.hawk.model;

public class WCouponTips : GameWindow
{
    public override void init()
    {
        Button startBtn = transform.FindChild("Bg/StartBtn").GetComponent<Button>();
        startBtn.onClick.AddListener(BtnCallBack_Start);
    }

    public void showTips()
    {
        animationShow();
    }

    void BtnCallBack_Start()
    {
        CommonData data = new CommonData();
        // The new guide step is the current value plus one.
        data.intNum = PlayerDataManager.Manage.Main.guide.value + 1;
        NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, MesOpcode.UPDATA_GUIDANCE, data, false);

        // The redirect and the close run from the coroutine after a 0.01 second wait, on a later
        // frame than the click.
        StartCoroutine(toClose());
    }


    IEnumerator toClose()
    {
        yield return new WaitForSeconds(0.01f);
        CommonData cmdata = new CommonData();
        cmdata.intNums.Add(6400);
        RedirFuncManage.Manage.callRedirFunction(4641, cmdata);
        animationClose();
    }
}
