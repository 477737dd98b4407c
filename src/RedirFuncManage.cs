/*
 * Routes short redirect ids to handler methods and drives the client's moves between the hall and
 * game servers. A lazily created, scene-persistent instance keeps the id-to-handler table, and
 * init fills it once while also subscribing permanent network listeners. Entering a room runs a
 * hall request, a token reply, a game-socket connect and COM_READY, then closes the hall link and
 * loads the game scene. Leaving runs COM_EXIT, a hall reconnect and PLAYER_ENTER_HALL before
 * reloading the hall. The remaining handlers open shop, VIP, coupon and popup windows, and
 * serverPopupUI walks a server-sent list of window ids one window at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using com.galvolor.plat.model.show;

//跳转功能管理者
public class RedirFuncManage : MonoBehaviour
{
    /// <summary>
    /// Set when Manage first creates the object and reset by OnDestroy, so the next Manage call
    /// builds a new instance.
    /// </summary>
    private static RedirFuncManage manage;
    //这个脚本的管理者
    public static RedirFuncManage Manage
    {
        get
        {
            if (manage == null)
            {
                GameObject manageObj = new GameObject();
                manageObj.name = "RedirFuncManage";
                // AddComponent runs Awake at once, so functionDic exists before the getter
                // returns.
                manage = manageObj.AddComponent<RedirFuncManage>();
                DontDestroyOnLoad(manageObj);
            }
            return manage;
        }
    }

    //跳转功能注册表
    Dictionary<short, RedirFunction> functionDic = null;
    //是否已经初始化
    bool alreadyInit = false;

    void Awake()
    {
        functionDic = new Dictionary<short, RedirFunction>();
    }

    private void OnDestroy()
    {
        if (functionDic != null)
        {
            functionDic.Clear();
            functionDic = null;
            manage = null;
        }
    }
    //初始化注册跳转功能
    public void init()
    {
        // Repeat calls return here, so the handlers and forever listeners are added once per
        // instance.
        if (alreadyInit)
        {
            return;
        }
        //返回登陆
        registerRedirFunction((short)Opcodes.REEDIR_RETURNLOGIN, returnLogin);
        //玩家退出游戏
        registerRedirFunction((short)Opcodes.REEDIR_PLAYERQUIT, playerQuit);
        //返回大厅
        registerRedirFunction((short)Opcodes.REEDIR_RETURNHALL, returnHall);
        //monitor退出游戏房间
        NetTool.Net.addMessageListenerForever((short)Opcodes.COM_EXIT, netCallBack_ExitRoom);
        //大厅点击进入游戏
        registerRedirFunction((short)Opcodes.REEDIR_ENTERROOM_IN_HALL, enterRoomInHall);
        //服务器通知进入游戏房间
        NetTool.Net.addMessageListenerForever((short)Opcodes.COM_READY, netCallBack_EnterRoom);
        //获取进入渔场房间的Token
        NetTool.Net.addMessageListenerForever((short)Opcodes.FISH_ENTER_BATTERY, netCallBack_GetEnterRoomToken);
        //获取进入老虎机房间的Token
        NetTool.Net.addMessageListenerForever((short)Opcodes.SLOT_ENTER_BATTERY, netCallBack_GetEnterRoomToken);
        //打开炮台
        registerRedirFunction((short)Opcodes.REDIR_OPEN_FORGE, opengForge);
        //服务器通知获得道具
        NetTool.Net.addMessageListenerForever((short)Opcodes.COM_RECV, netCallBack_GetAward);
        //玩家打开付款方式界面
        registerRedirFunction((short)Opcodes.REEDIR_PAYWAY, opengPayWay);
        //兑换价格
        registerRedirFunction((short)Opcodes.REDIR_GLODTOCURRENCY, ticketConversion);
        //确认购买物品
        registerRedirFunction((short)Opcodes.REDIR_SUREBUY, sureBuy);
        //购买礼包
        registerRedirFunction((short)Opcodes.REEDIR_PAY, opengPay);
        //打开优惠券
        registerRedirFunction((short)Opcodes.REEDIR_OPEN_COUPON, opengCoupon);
        //换房
        registerRedirFunction((short)Opcodes.REQUEST_CHANGEROOM, changeRoom);
        //服务器通知换房
        NetTool.Net.addMessageListenerForever((short)Opcodes.COM_CHANGEROOM, netCallBack_ChangeRoom);
        //打开VIP
        registerRedirFunction((short)Opcodes.REEDIR_OPEN_VIP, opengVIP);
        //关闭代理界面
        registerRedirFunction((short)Opcodes.REEDIR_CLOSE_AGENCY, closeAgency);
        //服务器通知打开弹窗界面
        registerRedirFunction((short)Opcodes.SERVER_POPUP_UI, serverPopupUI);
        //服务器通知打开弹窗界面
        NetTool.Net.addMessageListenerForever((short)Opcodes.SERVER_POPUP_UI, netCallBack_ServerPopupUI);

        alreadyInit = true;
    }

    //注册跳转功能
    public void registerRedirFunction(short id, RedirFunction rfun)
    {
        if (!functionDic.ContainsKey(id))
        {
            // The first registration for an id wins; later attempts only log.
            functionDic.Add(id, rfun);
        }
        else
        {
            Debug.Log("registerRedirFunction 重复注册 " + id);
        }
    }

    //移除跳转
    public void removeRedirFunction(short id)
    {
        if (functionDic.ContainsKey(id))
        {
            functionDic.Remove(id);
        }
        else
        {
            Debug.Log("removeRedirFunction 未注册 " + id);
        }
    }
    //执行跳转功能
    public void callRedirFunction(short id, CommonData data = null)
    {
        // Handlers receive data as given, which defaults to null, so handlers that read fields of
        // data need the caller to pass one.
        if (functionDic.ContainsKey(id))
        {
            functionDic[id](data);
        }
        else
        {
            Debug.Log("callRedirFunction 未注册 " + id);
        }
    }

    //----------------------------------------跳转功能----------------------------------
    //返回登录
    void returnLogin(CommonData data)
    {
        // Skips the reload when the login view is already showing, so repeated requests do not
        // restart the hall scene.
        if (!HallMain.isShowingLogin())
        {
            HallMain.NeedShowLogin = true;
            Loading.LoadScene(SceneName.HallMain);
        }
    }

    //推出游戏回大厅
    void returnHall(CommonData data)
    {
        NetTool.Net.send(SocketConnectTypes.Game, (short)Opcodes.COM_EXIT, false);
        // Starts a 2-second watchdog; netCallBack_ExitRoom clears the flag, so the tip appears
        // only if no exit reply arrived in time.
        StartCoroutine(autoReturnLogin());
    }
    bool receiveReturnHallMessages = true;
    IEnumerator autoReturnLogin()
    {
        receiveReturnHallMessages = true;
        yield return new WaitForSeconds(2f);
        if (receiveReturnHallMessages)
        {
            NotifyManage.Manage.notifyTips(66, null, null);
        }
    }

    /// <summary>
    /// Expects strs[0] to be the hall address and strs[1] a string forwarded with
    /// PLAYER_ENTER_HALL, together with the main player's id; the hall listener is registered
    /// before that request goes out.
    /// </summary>
    void netCallBack_ExitRoom(NetPacket packet)
    {
        receiveReturnHallMessages = false;
        CommonData data_ = packet.getBody<CommonData>();
        NetTool.Net.createSocket(SocketConnectTypes.Hall, data_.strs[0]);
        NetTool.Net.addMessageListener((short)Opcodes.PLAYER_ENTER_HALL, netCallBack_EnterHall);

        CommonData data = new CommonData();
        data.str = data_.strs[1];
        data.intNum = PlayerDataManager.Manage.Main.id;
        NetTool.Net.send(SocketConnectTypes.Hall, (short)Opcodes.PLAYER_ENTER_HALL, data, false);
    }

    /// <summary>
    /// Completes the return: the hall's player snapshot is stored, then the game socket is closed
    /// and the hall scene is loaded with NeedShowLogin false, unlike returnLogin, which sets it
    /// true.
    /// </summary>
    void netCallBack_EnterHall(NetPacket packet)
    {
        ShowPlayer sp = packet.getBody<ShowPlayer>();
        PlayerDataManager.Manage.addPlayerData(sp);
        NetTool.Net.closedSocket(SocketConnectTypes.Game);
        HallMain.NeedShowLogin = false;
        Loading.LoadScene(SceneName.HallMain);
    }

    //玩家退出游戏
    void playerQuit(CommonData data)
    {
        Application.Quit();
    }

    //大厅点击进入游戏
    void enterRoomInHall(CommonData data)
    {
        // GAME_ID is kept globally because enterRoom and netCallBack_EnterRoom read it later; any
        // id other than fish requests a slot token.
        GameData.GAME_ID = data.intNums[0];
        short opcode = GameData.GAME_ID == (short)GameData.GameID.fish ? (short)Opcodes.FISH_ENTER_BATTERY : (short)Opcodes.SLOT_ENTER_BATTERY;
        NetTool.Net.send(SocketConnectTypes.Hall, opcode, data, true);
    }

    /// <summary>
    /// Both the fish and the slot token replies land here.
    /// </summary>
    void netCallBack_GetEnterRoomToken(NetPacket packet)
    {
        CommonData data = packet.getBody<CommonData>();
        enterRoom(data);
    }

    /// <summary>
    /// Expects intNums[0] to be the arena template id, intNums[1] the room id, strs[0] the game
    /// address and strs[1] a string sent back in COM_READY with the player id, game id and room id
    /// in that order.
    /// </summary>
    void enterRoom(CommonData data)
    {
        GameData.ARENA_TMPL_ID = data.intNums[0];
        GameData.ROOM_ID = data.intNums[1];
        NetTool.Net.createSocket(SocketConnectTypes.Game, data.strs[0]);

        CommonData cdata = new CommonData();
        cdata.str = data.strs[1];
        cdata.intNums.Add((int)PlayerDataManager.Manage.Main.id);
        cdata.intNums.Add(GameData.GAME_ID);
        cdata.intNums.Add(GameData.ROOM_ID);
        NetTool.Net.send(SocketConnectTypes.Game, (short)Opcodes.COM_READY, cdata, true);
    }

    //服务器通知进入游戏房间
    void netCallBack_EnterRoom(NetPacket packet)
    {
        //关闭大厅的连接
        if (NetTool.Net.HeartbeatLocation == SocketConnectTypes.Hall)
        {
            // Only the first entry from the hall closes it; after a room change the heartbeat is
            // already on Game and this step is skipped.
            NetTool.Net.send(SocketConnectTypes.Hall, (short)Opcodes.PLAYER_EXIT_HALL, false);
            NetTool.Net.closedSocket(SocketConnectTypes.Hall);
        }
        // Heartbeats move to the game link from here on.
        NetTool.Net.HeartbeatLocation = SocketConnectTypes.Game;
        LogManage.Manage.submitGameLog("StartRoom", 1540);

        //根据游戏ID进入不同游戏
        switch (GameData.GAME_ID)
        {
            case (short)GameData.GameID.fish:
                Loading.LoadScene(SceneName.FishWorld);
                break;
            case (short)GameData.GameID.slotMachine:
                Loading.LoadScene(SceneName.SlotMachine);
                break;
            case (short)GameData.GameID.Friedgoldenflower:
                Loading.LoadScene(SceneName.FriedgoldenflowerMain);
                break;
            // An unknown GAME_ID stays connected but loads no scene.
            default: break;
        }
    }

    void changeRoom(CommonData data)
    {
        NetTool.Net.send(SocketConnectTypes.Game, (short)Opcodes.REQUEST_CHANGEROOM, data, false);
    }

    void netCallBack_ChangeRoom(NetPacket packet)
    {
        // The old game socket closes before enterRoom opens a new one with the reply's address and
        // token; GAME_ID stays as before.
        NetTool.Net.closedSocket(SocketConnectTypes.Game);
        CommonData data = packet.getBody<CommonData>();
        enterRoom(data);
    }

    //打开炮台界面
    void opengForge(CommonData data)
    {
        FBetLvData fbetlv = DataManage.Manage.getTable<FBetLvData>().getData(PlayerDataManager.Manage.Main.Fish.rateMaxId);
        // Opens the forge only when the rate of the FBetLvData row for Fish.rateMaxId is at least
        // 1000; otherwise a tip is shown with that threshold as its argument.
        if (fbetlv.rate >= 1000)
        {
            WindowManage.Manage.createWindow<WForge>(WindowID.Forge, (wForge) =>
            {
                wForge.show();
            });
        }
        else
        {
            NotifyManage.Manage.notifyTips(34, null, new string[] { "1000倍率" });
        }
    }

    //服务器通知获得道具
    void netCallBack_GetAward(NetPacket packet)
    {
        // Packets carrying this Param produce no window and no drops.
        if (packet.Param == (short)Opcodes.FLUSH_FLOWERGROUND)//捕获到鲜花
        {
            return;
        }
        ShowItemRecv sir = packet.getBody<ShowItemRecv>();
        ItemRecvData ird = DataManage.Manage.getTable<ItemRecvData>().getData(sir.tmplId);
        if (ird == null)
        {
            Debug.Log("未找到  " + sir.tmplId + "  获得数据");
        }
        else
        {
            // Sum-type rewards open a summary window; any other type drops the items from the
            // StartPoint configured in the reward data.
            if (ird.type == (short)global::GetType.Sum)
            {
                WindowManage.Manage.createWindow<WGetAward>(WindowID.GetAward, (wGetAward) =>
                {
                    wGetAward.showData(sir, ird);
                });
            }
            else
            {
                Vector3 startPos = ird.StartPoint;
                DropItemManage.Manage.dropItem_MainPlayer(sir.item, startPos);
            }
        }
    }

    #region 进入鱼集市购买界面选择支付方式
    void opengPayWay(CommonData data)
    {
        // With the SDK payment flag on, the order goes straight to PayManage with the channel id;
        // otherwise a window lets the player choose. Both paths forward data.intNum.
        if (NativeConnect.Connect.UseSdk_Pay)
        {
            //调用SDK接口，进行下单请求
            PayManage.Manage.sendPayMessage(NativeConnect.Connect.ChannelID, data.intNum);
        }
        else
        {
            WindowManage.Manage.createWindow<WPayWay>(WindowID.PayWay, (wPayWay) =>
            {
                wPayWay.showPayWay(data.intNum);
            });
        }
    }
    #endregion

    #region 进入鱼集市兑换奖券界面购买物品
    void ticketConversion(CommonData data)
    {
        WindowManage.Manage.createWindow<WCoupon>(WindowID.Coupon, (wCoupon) =>
        {
            wCoupon.payTicket();
        });
    }

    void sureBuy(CommonData data)
    {
        WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
        {
            wMall.payGoods();
        });
    }
    #endregion

    #region 进入商城购买礼包,打开首充界面
    void opengPay(CommonData data)
    {
        // Players who have already bought the first gift go straight to mall page 4; others see
        // the first-pay window, whose close action then opens that same page.
        if (PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
        {
            WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
            {
                wMall.showMall(4);
            });
        }
        else
        {
            WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, (wFirstPay) =>
            {
                wFirstPay.closeAction = ()=> {
                    WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
                    {
                        wMall.showMall(4);
                    });
                };
                wFirstPay.showFirstPay();
            });
        }
    }
    #endregion

    #region 进入VIP界面
    void opengVIP(CommonData data)
    {
        WindowManage.Manage.createWindow<WVIP>(WindowID.VIP, (wVIP) =>
        {
            wVIP.showVIP();
        });
    }
    #endregion

    #region 兑换奖券
    void opengCoupon(CommonData data)
    {
        WindowManage.Manage.createWindow<WCoupon>(WindowID.Coupon, (wCoupon) => {
            wCoupon.showCoupon();
        });
    }
    #endregion

    #region 关闭代理界面
    void closeAgency(CommonData data)
    {
        WindowManage.Manage.createWindow<WAgency>(WindowID.Agency, (wAgency) =>
        {
            wAgency.animationClose();
        });
    }
    #endregion

    #region 直接打开指定的弹窗(必须设置closeAction才会调用下一个弹窗)
    void netCallBack_ServerPopupUI(NetPacket packet)
    {
        var data = packet.getBody<CommonData>();
        serverPopupUI(data);
    }
    void serverPopupUI(CommonData data)
    {
        // Treats intNums as a queue of window ids consumed from the front, changing the list in
        // place, so the caller's data shrinks too. For example, [10026, MonthCard] with the first
        // gift already bought skips 10026 and recurses with [MonthCard].
        if (data != null && data.intNums.Count > 0)
        {
            int ret = data.intNums[0];
            data.intNums.RemoveAt(0);
            Action closeAction = null;
            if (data.intNums.Count > 0)
            {
                // The next window is chained only through a window's closeAction, and the last
                // window in the list gets none.
                closeAction = () => { serverPopupUI(data); };
            }
            switch (ret)
            {
                case 10026://首充开启
                    if (PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
                    {
                        serverPopupUI(data);
                    }
                    else
                    {
                        WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, (wFirstPay) =>
                        {
                            wFirstPay.closeAction = closeAction;
                            wFirstPay.showFirstPay();
                        });
                    }
                    break;
                case (int)WindowID.MonthCard://月卡开启可领取
                    var diffTime = GameClock.Clock.getDiff_DataTime(PlayerDataManager.Manage.Main.Mall.monthCardLastTime);
                    // Shows the month card only when no component of the time difference is
                    // positive; otherwise it moves on to the next id.
                    if (diffTime.Days > 0 || diffTime.Hours > 0 || diffTime.Minutes > 0 || diffTime.Seconds > 0)
                    {
                        serverPopupUI(data);
                    }
                    else
                    {
                        WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, (wMonthCard) =>
                        {
                            wMonthCard.closeAction = closeAction;
                            wMonthCard.showMonthCard();
                        });
                    }
                    break;
                case 10032://新手礼包
                    if (PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count > 0)
                    {
                        WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, (wNewPackage) =>
                        {
                            wNewPackage.closeAction = closeAction;
                            wNewPackage.showNewPackage(0);
                        });
                    }
                    else
                    {
                        serverPopupUI(data);
                    }
                    break;
                // An unknown id ends the walk, and the ids after it are not shown.
                default:
                    break;
            }
        }
    }
    #endregion
}
