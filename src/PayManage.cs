/*
 * Runs the client side of a purchase. When the UseIosIAP permission is 0, sendPayMessage shows a
 * blocking overlay and sends GET_PAY_INFO over the heartbeat connection, retrying every 3 seconds
 * up to three times until a reply clears sendMessage. The reply handler stores the server order
 * number, sends receipt state 3, and passes the reply's channel number and string to the native
 * pay call. runSDK and reqPayState take string results, send further receipts, and close the
 * overlay at once or after 2 seconds. A non-null sendMessage means a request or pay call is
 * pending.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using com.hawk.model;


public class PayManage : MonoBehaviour {

    /// <summary>
    /// socket 协议
    /// </summary>
    private const string PP_VERIFY_PURCHASE_INFO = "verifyPurchaseInfo";

    //支付方式1支付宝2微信3银联
    public const int WeiXin = 259;
    public const int ZhiFuBao = 258;

    #region//单例
    private static PayManage _manage = null;
    /// <summary>
    /// Instantiates the PayManage prefab under the object named MainCanvas. init must run before
    /// sendPayMessage, since it assigns the overlay fields.
    /// </summary>
    public static PayManage Manage
    {
        get
        {
            if (_manage == null)
            {
                Transform parentTransform = GameObject.Find("MainCanvas").transform;
                GameObject prefab = ResourcesManage.Manage.loadAsset<GameObject>("PayManage/", "paymanage", "PayManage");
                prefab = GameObject.Instantiate<GameObject>(prefab);
                prefab.transform.SetParent(parentTransform, false);

                _manage = prefab.AddComponent<PayManage>();
            }
            return _manage;
        }
    }
    #endregion


    void OnDestroy()
    {
        _manage = null;
    }

    private UnityEngine.UI.Image bgImage = null;        //屏蔽界面
    private UnityEngine.UI.Text tipsText = null;        //提示

    public void init()
    {
        bgImage = this.gameObject.GetComponent<Image>();
        tipsText = transform.FindChild("Text").GetComponent<Text>();

        setShowState(false);
        // Network listeners are registered only when UseIosIAP is 0, matching the branch
        // sendPayMessage takes.
        if (ChannelPermission.Manage.getPermission("UseIosIAP") == 0)
        {
            //监听后台消息
            NetTool.Net.addMessageListener(MesOpcode.GET_PAY_INFO, new MessageListener(netCallBack_GetPayInfo));
            NetTool.Net.addErrorListener(MesOpcode.GET_PAY_INFO, errorCallBack_GetPayInfo);
        }
        else
        {
        }

    }

    private void setShowState(bool state)
    {
        bgImage.enabled = state;
        tipsText.gameObject.SetActive(state);
    }
    //请求发送数据
    public void sendPayMessage(int payChannelID, int goodId)
    {
        if (ChannelPermission.Manage.getPermission("UseIosIAP") == 0)
        {
            tipsText.text = "正在获取订单，请稍候。。。";
            CommonData cd = new CommonData();
            // Order of values: pay channel, goods id, then 1.
            cd.intNums.Add(payChannelID);
            cd.intNums.Add(goodId);
            cd.intNums.Add(1);
            // Setting sendMessage marks the request pending; placeAnOrder keeps resending while it
            // stays set.
            sendMessage = cd;
            StartCoroutine(placeAnOrder());
        }
        else
        {
            // Otherwise the goods id is put into a URL opened with Application.OpenURL, and no
            // request is sent.
            string str = string.Format("http://192.168.3.30:8080/simulate_third-party_payment/OrderProcessing?order={0}", goodId);            //local
            Application.OpenURL(str);
        }

        //刷新层级
        transform.SetSiblingIndex(transform.parent.childCount);

        setShowState(true);
        //上传日志
        LogManage.Manage.submitGameLog("GetPayInfo", 1540);
    }
    //计数   3次发送
    private IEnumerator placeAnOrder()
    {
        // Sends, waits 3 s, and counts a failure only if no reply has cleared sendMessage. After
        // three unanswered sends (about 9 s) it shows a failure text, waits 2 s, clears the
        // request and hides the overlay, and if PayFailure is 1 it also queues notice 55.
        int poNum = 3;
        while (sendMessage != null && poNum > 0)
        {
            Debug.Log(NetTool.Net.HeartbeatLocation.ToString());
            NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, MesOpcode.GET_PAY_INFO, sendMessage, true, null);
            yield return new WaitForSeconds(3f);
            if (sendMessage != null)
            {
                tipsText.text = "您的网络状态不稳定，正在获取订单，请稍候。。。";
                poNum--;
            }
        }
        if (poNum <= 0)
        {
            tipsText.text = "您的网络状态不稳定，获取订单失败，请稍候再次尝试！";
            yield return new WaitForSeconds(2f);
            sendMessage = null;
            //发送自动关闭消息
            if (ChannelPermission.Manage.getPermission("PayFailure") == 1)
            {
                NotifyManage.Manage.notifyTips(55, null);
            }
            setShowState(false);
        }
    }
    private void netCallBack_GetPayInfo(NetPacket packet)
    {
        sendMessage = null;

        // Ends the retry loop and any pending delayed close.
        StopAllCoroutines();
        CommonData cd = packet.getBody<CommonData>();
        if (cd.intNums.Count > 0)
        {
            // The server order number is the second entry of the reply.
            serverOrder = cd.intNums[1];

            //发送确认反馈
            sendPayInfoReceipt(3);

            //尝试调用SDK
            sendMessage = cd;
            tryCallPaySDK();
        }
    }
    private void errorCallBack_GetPayInfo(NetPacket packet)
    {
        closeTips("");
    }

    private CommonData sendMessage = null;
    private int serverOrder = 0;
    /// <summary>
    /// 发送SDK-------该调用暂时放置,协议成功后调用
    /// </summary>
    private void tryCallPaySDK()
    {
        showTipsAutoClose("请稍候。。。");
        LogManage.Manage.submitGameLog("TryCallSDK", 1540);

        //转换参数Wechat=wx,Zhifubao=zfb
        int _payIntNum = 0;
        // Reply channel 258 maps to 1, 259 to 2, and any other value to 0.
        if (sendMessage.intNum == ZhiFuBao)
        {
            _payIntNum = 1;
        }
        else if (sendMessage.intNum == WeiXin)
        {
            _payIntNum = 2;
        }
        Debug.LogError("传过去的是什么=  " + _payIntNum);
        NativeConnect.Connect.callPay(_payIntNum, sendMessage.str);
        
       
    }

    /// <summary>
    /// Sends a GET request for the built URL and logs any error before disposing.
    /// </summary>
    IEnumerator SendGet(string payinfo)
    {
        string _url = string.Format("http://192.168.3.30:8080/simulate_third-party_payment/OrderProcessing?order={0:s}", payinfo);            //local
        WWW getData = new WWW(_url);

        yield return getData;

        if (!string.IsNullOrEmpty(getData.error))
        {
            Debug.Log(getData.error);
        }

        getData.Dispose();
    }

    /// <summary>
    /// 发送给服务器确认
    /// 0未支付1已注单2充值3确认,4终止
    /// </summary>
    private void sendPayInfoReceipt(int stateID)
    {
        CommonData cd = new CommonData();
        // Payload order: server order number, then state; sent with opcode 0x0304.
        cd.intNums.Add(serverOrder);
        cd.intNums.Add(stateID);
        NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, 0x0304, cd);
    }

    /// <summary>
    /// SDK返回----------运行状态
    /// </summary>
    private void runSDK(string str)
    {
        //上传日志
        LogManage.Manage.submitGameLog("RunSDK", 1540);

        // A request still pending at this point is cleared and reported with state 4.
        if (sendMessage != null)
        {
            sendMessage = null;
            //发送异常确认
            sendPayInfoReceipt(4);
        }

        //终止条件
        if (str.Equals("NoInstalled"))
        {
            StopAllCoroutines();
            setShowState(false);
        }
    }

    /// <summary>
    /// SDK返回----------充值状态
    /// </summary>
    private void reqPayState(string str)
    {
        //发送确认日志
        if (ChannelPermission.Manage.getPermission("PayFailure") > 0)
        {
            CommonData cd = new CommonData();
            cd.intNum = serverOrder;
            NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, 0x304 + 3, cd);
        }
        //转向关闭方法，不同的情况做不同的消息提示
        if (string.IsNullOrEmpty(str))
        {
            closeTips("");
        }
        else
        {
            showTipsAutoClose(str);
        }
    }

    private void closeTips(string str)
    {
        StopAllCoroutines();
        setShowState(false);
    }

    private IEnumerator delayedClose(float time = 2.0f)
    {
        yield return new WaitForSeconds(2.0f);
        setShowState(false);
    }

    private void showTips(string info)
    {
        // Empty info leaves both the text and the overlay as they are.
        if (!string.IsNullOrEmpty(info))
        {
            tipsText.text = info;
            setShowState(true);
        }
    }

    private void showTipsAutoClose(string info)
    {
        showTips(info);
        StartCoroutine(delayedClose());
    }
}
