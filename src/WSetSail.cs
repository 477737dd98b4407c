/*
 * Start-voyage window: its button sends the player's guide value plus one (4 becomes 5) to the
 * server and closes the window, without changing the local guide value.
 */
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using ProtoBuf;
using com.hawk.model;

public class WSetSail : GameWindow
{
    public override void init()
    {
        Button btnStart = transform.FindChild("Bg/StartBtn").GetComponent<Button>();
        btnStart.onClick.AddListener(BtnCallBack_Start);
    }
    public void showSetSail()
    {
        animationShow();
    }

    void BtnCallBack_Start()
    {
        CommonData common = new CommonData();
        common.intNum = PlayerDataManager.Manage.Main.guide.value + 1;
        NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.UPDATA_GUIDANCE, common);

        animationClose();
    }
}
