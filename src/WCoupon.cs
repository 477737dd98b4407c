/*
 * Runs the exchange shop window, where tabs filter prize rows by type and the tab named 3 switches
 * to a paged exchange history. showCoupon requests the prize table for the channel,
 * getExchangeTable turns the reply into couponList, and receptionExchangeData builds one
 * CouponItem per prize and selects a starting tab. A buy click goes from CouponItem through
 * ShowSure, which stores the prize id and raises tip 99; payTicket later sends that id with
 * GOODS_COUPON. History pages are requested by btnCallBack_UpdateRecord and drawn by getResords,
 * while the balance label follows bag updates.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.hawk.model;
using com.galvolor.plat.model.show;
using CallBack;

/// <summary>
/// 兑换界面
/// </summary>
public class WCoupon : GameWindow
{
    private List<CouponsData> couponList = null;

    private RectTransform content = null;
    private List<CouponItem> itemList = null;
    private GameObject record = null;//兑换记录
    private GameObject exhibition = null;//正常显示物品界面
    private RecordItem[] records = null;
    private Text pagination = null;
    private int paginaIndex = 0;//当前页数
    private int sumPage = 1;//总页数

    private int goodsId = 0;//购买物品id

    private GameObject wait = null;//加载

    private Text ticketText = null;

    private Toggle[] tgArray = null;

    public override void init()
    {
        Transform toggleGroup = base.transform.FindChild("Bg/TgGroup");
        tgArray = new Toggle[toggleGroup.childCount];
        // Each toggle keeps its child "1" active while it is on. When switched on, it passes its
        // own object name to onToggleValueChanged, so toggle names must parse as integers.
        for (int i = 0; i < toggleGroup.childCount; i++)
        {
            Toggle tg = toggleGroup.GetChild(i).GetComponent<Toggle>();

            GameObject typeB = tg.transform.FindChild("1").gameObject;
            tgArray[i] = tg;

            tg.onValueChanged.AddListener(
                (arg0) =>
                {
                    typeB.SetActive(arg0);
                    if (arg0)
                    {
                        onToggleValueChanged(tg.name);
                    }
                });
        }

        wait = base.transform.FindChild("Bg/wait").gameObject;
        ticketText = base.transform.FindChild("Bg/Top/Ticket/Text").GetComponent<Text>();
        // The balance is the count of bag item 9204 scaled by 0.02, so 500 items show as "10元".
        ticketText.text = PlayerDataManager.Manage.Main.getItemNumInBag(9204) * 0.02f + "元";

        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        exhibition = transform.FindChild("Bg/Scroll View").gameObject;
        content = transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;
        // The first row becomes the template by getting the CouponItem component, so rows cloned
        // from it in receptionExchangeData already carry one.
        content.GetChild(0).gameObject.AddComponent<CouponItem>();

        record = transform.FindChild("Bg/Record").gameObject;
        pagination = record.transform.FindChild("Down/Pagination").GetComponent<Text>();
        Transform centent = record.transform.FindChild("Centent");
        records = new RecordItem[centent.childCount];
        // One RecordItem per history row; getResords fills as many rows as the reply holds and
        // hides the rest.
        for (int i = 0; i < centent.childCount; i++)
        {
            records[i] = centent.GetChild(i).gameObject.AddComponent<RecordItem>();
        }

        // The previous button passes 2 and the next button passes 1 to btnCallBack_UpdateRecord.
        Button up = record.transform.Find("Down/Shang/Btn").GetComponent<Button>();
        up.onClick.AddListener(
            () =>
            {
                btnCallBack_UpdateRecord(2);
            });
        Button down = record.transform.Find("Down/Xia/Btn").GetComponent<Button>();
        down.onClick.AddListener(
            () =>
            {
                btnCallBack_UpdateRecord(1);
            });

        Invoke("scrollManage", 1);

        GameObject Prompt = transform.FindChild("Bg/Text").gameObject;
        // The prompt text stays visible unless the PayFailure permission is 0.
        if (ChannelPermission.Manage.getPermission("PayFailure") == 0)
        {
            Prompt.SetActive(false);
        }

        // Replies arrive through these listeners: buy results, history pages and the prize table.
        PlayerDataManager.Manage.Main.UpdataBag += UpdataPlayerData_Bag;
        NetTool.Net.addMessageListener(MesOpcode.GOODS_COUPON, getNum);
        NetTool.Net.addMessageListener(MesOpcode.GET_RECORD, getResords);
        NetTool.Net.addMessageListener(MesOpcode.GET_EXCHANGE_TABLE, getExchangeTable);
    }

    /// <summary>
    /// 获取兑换奖品
    /// </summary>
    void getExchangeTable(NetPacket packet)
    {
        // couponList is rebuilt from scratch on each reply. The price is stored as a string, which
        // CouponItem parses back to an integer.
        couponList = new List<CouponsData>();
        ShowExchangeList exchangeList = packet.getBody<ShowExchangeList>();
        for (int i = 0; i < exchangeList.exchanges.Count; i++)
        {
            CouponsData data = new CouponsData();
            data.id = exchangeList.exchanges[i].id;
            data.type = exchangeList.exchanges[i].type;
            data.name = exchangeList.exchanges[i].name;
            data.consume = exchangeList.exchanges[i].consume;
            data.cost = exchangeList.exchanges[i].price + "";
            data.path = exchangeList.exchanges[i].path;
            data.remainNum = (int)exchangeList.exchanges[i].remainNum;
            couponList.Add(data);
        }

        receptionExchangeData();
    }

    /// <summary>
    /// 处理兑换奖品
    /// </summary>
    void receptionExchangeData()
    {
        itemList = new List<CouponItem>();
        // Loops over whichever is longer, rows or prizes. With 3 rows and 5 prizes, rows 0 to 2
        // are reused and two clones of row 0 are added. With 5 rows and 2 prizes, rows 2 to 4 are
        // hidden.
        int maxNum = Mathf.Max(content.childCount, couponList.Count);

        int typeACount = 0;
        for (int j = 0; j < maxNum; j++)
        {
            if (j < couponList.Count)
            {
                GameObject itemObj = null;
                CouponItem scripts = null;

                if (j < content.childCount)
                {
                    itemObj = content.GetChild(j).gameObject;
                }
                else
                {
                    itemObj = GameObject.Instantiate(content.GetChild(0).gameObject) as GameObject;
                }
                itemObj.transform.SetParent(content, false);
                scripts = itemObj.GetComponent<CouponItem>();
                scripts.showItem(couponList[j], ShowSure);
                // itemList gets one entry per prize in couponList order, so index i means the same
                // prize in both lists when onToggleValueChanged filters.
                itemList.Add(scripts);
                if (couponList[j].type == 0)
                {
                    typeACount++;
                }
            }
            else
            {
                content.GetChild(j).gameObject.SetActive(false);
            }        
        }

        // Tab 0 is shown and selected only when some prize has type 0; otherwise it is hidden and
        // tab 1 is selected. The explicit call refreshes the view even when isOn was already true,
        // because then Toggle raises no onValueChanged.
        if (typeACount > 0)
        {
            tgArray[0].gameObject.SetActive(true);
            tgArray[0].isOn = true;
            onToggleValueChanged("0");
        }
        else
        {
            tgArray[0].gameObject.SetActive(false);
            tgArray[1].isOn = true;
            onToggleValueChanged("1"); 
        }
    }

	/// <summary>
	/// 打开界面
	/// </summary>
	public void showCoupon()
	{
		animationShow();
        CommonData data = new CommonData();
        // The request carries the channel id, and its reply is handled by getExchangeTable.
        data.intNum = NativeConnect.Connect.ChannelID;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, MesOpcode.GET_EXCHANGE_TABLE, data, false);//获取兑换表
	}

    /// <summary>
    /// 页面点击逻辑
    /// </summary>
    /// <param name="dataType"></param>
    void onToggleValueChanged(string dataType)
    {
        SoundManager.Manage.playEffect(3);
        // Before the table arrives only the waiting indicator is shown. receptionExchangeData
        // calls back in here once the table is there.
        if (couponList == null)
        {
            wait.SetActive(true);
        }
        else
        {
            wait.SetActive(false);
            // Tab 3 opens the history and reloads the current page, since the value 0 leaves
            // paginaIndex unchanged in btnCallBack_UpdateRecord.
            if (int.Parse(dataType) == 3)//兑换记录界面
            {
                record.SetActive(true);
                exhibition.SetActive(false);
                btnCallBack_UpdateRecord(0);
            }
            else
            {
                record.SetActive(false);
                exhibition.SetActive(true);
                int j = 0;
                if (couponList.Count == 0)
                {
                    // With an empty table the template row is hidden too.
                    content.GetChild(0).gameObject.SetActive(false);
                }
                else
                {
                    //处理物品显示
                    for (int i = 0; i < couponList.Count; i++)
                    {
                        // Rows whose prize type equals the tab number are shown, and all others
                        // are hidden.
                        if (couponList[i].type == int.Parse(dataType))
                        {
                            itemList[i].gameObject.SetActive(true);
                            j++;
                        }
                        else
                        {
                            itemList[i].gameObject.SetActive(false);
                        }
                    }
                }
                NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.GET_GOODSNUM, false);
            }
        }
    }

    /// <summary>
    /// 剩余数量回调
    /// </summary>
    public void getNum(NetPacket packet)
    {
        // Each GOODS_COUPON reply is answered with a GET_GOODSNUM request, the same request sent
        // after each prize tab change. The packet itself is not read.
        NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.GET_GOODSNUM, false);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    void btnCallBack_close()
    {
        SoundManager.Manage.playEffect(3);
        animationClose();
    }

    /// <summary>
    /// 兑换记录查询
    /// </summary>
    void getResords(NetPacket packet)
    {
        ShowExchangeRecordList list = packet.getBody<ShowExchangeRecordList>();
        for (int i = 0; i < records.Length; i++)
        {
            if(i < list.exchangeRecord.Count)
            {
                records[i].gameObject.SetActive(true);
                records[i].showData(list.exchangeRecord[i]);
            }
            else
            {
                records[i].gameObject.SetActive(false);
            }
        }

        // Total pages is Param divided by 10 and rounded up, with a minimum of 1. Param 23 gives 2
        // + 1 = 3 pages, Param 20 gives 2, and Param 0 gives 1.
        sumPage = packet.Param / 10 + (packet.Param % 10 == 0 ? 0 : 1);
        sumPage = sumPage > 0 ? sumPage : 1;
        pagination.text = (paginaIndex + 1) + "/" + sumPage;
    }

    void btnCallBack_UpdateRecord(int shangxia)
    {
        SoundManager.Manage.playEffect(3);
        // 1 moves to the next page and 2 to the previous one, each stopping at the ends without
        // sending. Any other value resends the current page.
        if (shangxia == 1)
        {
            if (paginaIndex >= sumPage - 1)
            {
                return;
            }
            paginaIndex++;
        }
        else if (shangxia == 2)
        {
            if (paginaIndex == 0)
            {
                return;
            }
            paginaIndex--;
        }
        
        CommonData data = new CommonData();
        // Sends the zero-based page index and a page size of 10, the same size getResords divides
        // by.
        data.intNums.Add(paginaIndex);
        data.intNums.Add(10);
        NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, MesOpcode.GET_RECORD, data, false);

    }

    //购买界面
    void ShowSure(string goodData)
    {
        //goodData=goodID+话费+名字
        string[] goodDataItem = goodData.Split(',');
        // Expects the "id,price,name" form built by CouponItem. The id is kept for payTicket, and
        // the price and name fill tip 99.
        goodsId = int.Parse(goodDataItem[0]);
        CommonData ga = new CommonData();
        ga.intNum = goodsId;
        NotifyManage.Manage.notifyTips(99, ga, new string[] { goodDataItem[1], goodDataItem[2] });
    }

    //购买物品
    public void payTicket()
    {
        SoundManager.Manage.playEffect(3);
        CommonData data = new CommonData();
        // Sends the id stored by the last ShowSure; before any ShowSure it is 0.
        data.intNum = goodsId;
        NetTool.Net.send<CommonData>(NetTool.Net.HeartbeatLocation, MesOpcode.GOODS_COUPON, data, false);
    }

    /// <summary>
    /// 更新鱼卷数目
    /// </summary>
    void UpdataPlayerData_Bag(short opconde, com.galvolor.plat.model.show.ShowBag bag)
    {
        // Redrawn on every bag update with the same 0.02 scaling used in init.
        ticketText.text = PlayerDataManager.Manage.Main.getItemNumInBag(9204) * 0.02f + "元";
    }
}
