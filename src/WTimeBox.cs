/*
 * Drives a window of timed boxes. It asks the hall server which boxes are received and which one
 * is open now, draws each box's state, and claims the open box when a button is pressed.
 * boxIdArray maps server box ids 1 to 3 to child indexes 0 to 2, and boxid keeps the open id
 * between a reply and a click. Replies to both the status request and the claim go to
 * netCallBack_nowOpen. showTimeBox sends the status request and stores the callback.
 */
using System;
using com.galvolor.plat.model.show;
using com.hawk.model;
using UnityEngine;
using UnityEngine.UI;

public class WTimeBox : GameWindow
{
    private const short VipNowOpenCode = 5924;

    private const short VipReceiveCode = 5925;

    Transform[] btnArray = null;
    GameObject[] opneArray = null;
    GameObject[] closeArray = null;
    int[] boxIdArray = null;
    GameObject[] maskArray = null;

    int boxid = 0;


    System.Action<Int16,ShowLoginAward> action = null;
    public override void init()
    {
        Transform parentBox = this.transform.FindChild("Bg/boxs");
        boxIdArray = new int[] { 1, 2, 3 };
        opneArray = new GameObject[parentBox.childCount];
        closeArray = new GameObject[parentBox.childCount];
        btnArray = new Transform[parentBox.childCount];
        maskArray = new GameObject[parentBox.childCount];
        // Each box child needs Open, Close, mask and Btn children. All buttons share one handler,
        // which claims boxid whichever button was pressed.
        for (int i = 0; i < parentBox.childCount; i++)
        {
            opneArray[i] = parentBox.GetChild(i).FindChild("Open").gameObject;
            closeArray[i] = parentBox.GetChild(i).FindChild("Close").gameObject;  
            maskArray[i] = parentBox.GetChild(i).FindChild("mask").gameObject;
            btnArray[i] = parentBox.GetChild(i).FindChild("Btn");
            btnArray[i].GetComponent<Button>().onClick.AddListener(this.btnCallBack_receive);
        }
        this.transform.FindChild("Bg/CloseBtn").GetComponent<Button>().onClick.AddListener(()=> {
			animationClose();
        });
        NetTool.Net.addMessageListener(VipNowOpenCode, netCallBack_nowOpen);
		NetTool.Net.addMessageListener(VipReceiveCode, netCallBack_nowOpen);
    }

    private void netCallBack_nowOpen(NetPacket packet)
    {
		CommonData data = packet.getBody<CommonData> (null);
        // A reply with no body is taken as a claim of boxid: box id 3 marks child 2 as received.
        // The stored callback then gets 0 and the player's login award data.
        if (data == null)
        {
            int boxid = this.boxid - 1;
            alreadyGet(boxid);
            if (action != null)
                action(0, PlayerDataManager.Manage.Main.loginaward);
        }
        else
        {
            for (int i = 0; i < data.intNums.Count; i++)
            {
                for (int j = 0; j < boxIdArray.Length; j++)
                {
                    if (data.intNums[i] == boxIdArray[j])
                    {
                        alreadyGet(j);
                        break;
                    }
                }
            }

            // An intNum of -1 leaves boxid unchanged; any other value becomes boxid, and that box
            // shows its Close state with the mask removed.
            if (data.intNum != -1)
            {
                boxid = data.intNum;
                for (int j = 0; j < boxIdArray.Length; j++)
                {
                    if (data.intNum == boxIdArray[j])
                    {
                        maskArray[j].SetActive(false);
                        closeArray[j].SetActive(true);
                        opneArray[j].SetActive(false);
                    }
                }
            }
        }
    }


    private void alreadyGet(int i)
    {
        opneArray[i].SetActive(true);
        closeArray[i].SetActive(false);
        btnArray[i].GetChild(0).gameObject.SetActive(false);
        btnArray[i].GetChild(1).gameObject.SetActive(true);
        maskArray[i].SetActive(true);
    }





    private void btnCallBack_receive()
    {
        CommonData cd = new CommonData();
        cd.intNum = boxid;
		NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, VipReceiveCode, cd);

    }

    public void showTimeBox(System.Action<Int16, ShowLoginAward> actionCallBack)
    {
        animationShow();
        action = actionCallBack;
        NetTool.Net.send(SocketConnectTypes.Hall, VipNowOpenCode);
    }
}
