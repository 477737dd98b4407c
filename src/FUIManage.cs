/*
 * Builds and runs the fishing room's in-game HUD. startGanme creates the full-screen panel, the
 * four seat cannons, the money boxes and the arena-specific buttons, registers the network
 * handlers and starts polling for room info. The first room-info reply maps server seats to screen
 * slots, seats each player through setPlayerData and, once only, builds the remaining panels in
 * initOnSetData. Later enter, leave and room-update messages keep the playerSeat map, the cannons
 * and the money boxes in step. The handlers rely on the panel, playerSeat and the cannon array
 * that startGanme creates, and the static Manage property exposes the live instance to other
 * components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using DG.Tweening;
public class FUIManage : MonoBehaviour {
    Transform _uiPanel = null;
    /// <summary>
    /// Indexed by screen slot 0..3 (left-down, right-down, left-up, right-up), not by server seat.
    /// </summary>
    FCannon[] cannonArray;
    /// <summary>
    /// Uses the same slot indexing as cannonArray and stays null in type-10 arenas, which is why
    /// setDisplayCannon and setPlayerData check isDtArena before touching it.
    /// </summary>
    FShowMoney[] showMoneyArray;

    /// <summary>
    /// Stays true until initOnSetData finishes, so the one-time panels are built on the first
    /// room-info reply only.
    /// </summary>
    bool isFistInit = true;
    /// <summary>
    /// Maps a server seat minus one to a screen slot; it is null until the first room-info reply
    /// arrives.
    /// </summary>
    int[] seatRelation;
    /// <summary>
    /// The value is a screen slot index into cannonArray and showMoneyArray, not the server seat
    /// itself.
    /// </summary>
    Dictionary<int, int> playerSeat;//玩家的id与座位号

    FSignUp gameSignUp = null;
    WAccount account = null;
    private FNewbieTask _newbieTask = null;

    /// <summary>
    /// Banner whose children are the possible reward-end displays; it is created only in type-1
    /// arenas, and rewardEnd relies on it.
    /// </summary>
    GameObject rTaskEnd = null;

    private static FUIManage _uiManager;
    public static FUIManage Manage { get { return _uiManager; } }

    /// <summary>
    /// Index 0 is used for the main player's numbers and index 1 for everyone else's, as chosen in
    /// getFishDieFont.
    /// </summary>
    Font[] fishDieFont = null;
    //==============================================
    //comm function
    //==============================================
    void Awake()
    {
        // Set on Awake and cleared in OnDestroy, so Manage is null before this component wakes and
        // after it is destroyed.
        _uiManager = this;
    }
    void OnDestroy()
    {
        _uiManager = null;
    }
    //点击开始
    public bool startGanme()
    {
        GameObject uiPanel = Tools.creatUIFullSeneObj("uiPanel", transform);
        _uiPanel = uiPanel.transform;
        // A separate canvas with overrideSorting and order 9 draws the HUD above canvases with a
        // lower sorting order, and the GraphicRaycaster lets its buttons receive clicks.
        Canvas cas = _uiPanel.gameObject.AddComponent<Canvas>();
        cas.overrideSorting = true;
        cas.sortingOrder = 9;
        _uiPanel.gameObject.AddComponent<GraphicRaycaster>();

        this.playerSeat = new Dictionary<int, int>();

        //创建字体
        this.fishDieFont = new Font[2];
        fishDieFont[0] = ResourcesManage.Manage.loadAsset<Font>("Font/", "numfont", "Font_0_F");
        fishDieFont[1] = ResourcesManage.Manage.loadAsset<Font>("Font/", "numfont", "Font_1_F");

        // Cannons on the left anchors shift 270 units right and those on the right shift 270 units
        // left, pulling all four inward from their corners.
        float moveY = 270;
        cannonArray = new FCannon[4];
        // The numbers 1..4 passed here are slot numbers: createCannon puts 1 and 2 at the bottom
        // edge and 3 and 4 at the top, and hides each cannon until a player is seated.
        cannonArray[0] = createCannon(1, AnchoredTools.LeftDown, moveY);
        cannonArray[1] = createCannon(2, AnchoredTools.RightDown, -moveY);
        cannonArray[2] = createCannon(3, AnchoredTools.LeftUp, moveY);
        cannonArray[3] = createCannon(4, AnchoredTools.RightUp, -moveY);

        if (!isDtArena)//地堡没有钱
        {
            showMoneyArray = new FShowMoney[4];
            float moveX = 10f;
            // Each pivot matches its corner so the box grows inward; bottom boxes move up 10
            // units, top boxes move down 10, and isUp marks the top pair.
            showMoneyArray[0] = createShowMoney(AnchoredTools.LeftDown, Vector2.zero, moveX, false);
            showMoneyArray[1] = createShowMoney(AnchoredTools.RightDown, AnchoredTools.oneZero, moveX, false);

            showMoneyArray[2] = createShowMoney(AnchoredTools.LeftUp, AnchoredTools.zeroOne, -moveX, true);
            showMoneyArray[3] = createShowMoney(AnchoredTools.RightUp, Vector2.one, -moveX, true);

            //自动开火
            GameObject autoShot = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "AutoShot");
            autoShot = Instantiate(autoShot);
            autoShot.transform.SetParent(_uiPanel, false);
            autoShot.AddComponent<FAutoShot>();
        }
        // The CommonData captured by the click handler is built once here and reused on every
        // click, carrying intNum 1 to the pay redirect.
        if (FishWorld.CurrentArena.isBulletMoney == 1 && !isDtArena)
        {
            GameObject rechargeBt = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "recharge");
            rechargeBt = Instantiate(rechargeBt);
            rechargeBt.transform.SetParent(_uiPanel, false);
            CommonData cd = new CommonData();
            cd.intNum = 1;
            rechargeBt.transform.FindChild("Image").GetComponent<Button>().onClick.AddListener(delegate ()
            {
                RedirFuncManage.Manage.callRedirFunction((short)Opcodes.REEDIR_PAY, cd);
            });
        }
        // The branches are exclusive: types 2 and 3 get the sign-up button, quick arenas get the
        // ranking list and level title, and type 1 gets the unlock, lucky bag, exchange and guide
        // extras.
        if (FishWorld.CurrentArena.type == 3 || FishWorld.CurrentArena.type == 2)
        {
            GameObject inviteBt = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "signUp");
            inviteBt = Instantiate(inviteBt);
            inviteBt.transform.SetParent(_uiPanel, false);
            // gameSignUp is assigned only here; initOnSetData uses it under the same type check.
            gameSignUp = inviteBt.AddComponent<FSignUp>();
        }
        else if (FishWorld.CurrentArena.isQuick)
        {
            GameObject ranklist = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "RankList");
            ranklist = Instantiate(ranklist);
            ranklist.transform.SetParent(_uiPanel, false);
            ranklist.AddComponent<FRankList>();

            GameObject lv = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "ArenaLv");
            lv = Instantiate(lv);
            lv.transform.SetParent(_uiPanel, false);
            Image bg = lv.transform.FindChild("lv").GetComponent<Image>();
            // The title sprite name is built from the arena level, so level 3 gives P_Title_3.
            string imageName = string.Format("P_Title_{0:D}", FishWorld.CurrentArena.lv);
            bg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", imageName);
            bg.SetNativeSize();
        }
        else if (FishWorld.CurrentArena.type == 1)
        {
            //解锁倍率
            GameObject unlockbarrel = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "unlockBarrel");
            unlockbarrel = Instantiate(unlockbarrel);
            unlockbarrel.transform.SetParent(_uiPanel, false);
            unlockbarrel.AddComponent<FUnlockBarrel>();

            GameObject luckBag = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "luckBag");
            luckBag = Instantiate(luckBag);
            luckBag.transform.SetParent(_uiPanel, false);
            luckBag.AddComponent<FLuckBag>();
            //创建兑换,需要配置权限
            if (ChannelPermission.Manage.getPermission("Exchange") != 0)
            {
                GameObject bonuses = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "bonuses");
                bonuses = Instantiate(bonuses);
                bonuses.transform.SetParent(_uiPanel, false);
                bonuses.AddComponent<FBonuses>();
            }

            //创建新手指导
            if (PlayerDataManager.Manage.Main.guide.value == 2)
            {
                WindowManage.Manage.createWindow<WGuide>(WindowID.Guide, delegate (WGuide wGuide)
                {
                    wGuide.showGuide();
                }, null, true);
            }
        }

        /////////////////////////////////////////////
        ///创建菜单入口
        GameObject menu = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "menu");
        menu = Instantiate(menu);
        menu.transform.SetParent(_uiPanel, false);
        menu.AddComponent<FMenu>();

        // The handlers are registered before the request coroutine starts, so the first FISH_GET_ROOM_INFO
        // reply is never missed.
        NetTool.Net.addMessageListener(MesOpcode.FISH_GET_ROOM_INFO, netCallBack_GetRoomInfo);
        NetTool.Net.addMessageListener(MesOpcode.FISH_UPDATA_ROOM_INFO, netCallBack_UpdataRoomInfo);
        NetTool.Net.addMessageListener(MesOpcode.FISH_PLAYER_ENTER, netCallBack_PlayerEnter);
        NetTool.Net.addMessageListener(MesOpcode.FISH_PLAYER_LEAVE, netCallBack_PlayerLeave);
        NetTool.Net.addMessageListener(MesOpcode.FISH_AEWNA_ACCOUNT, netCallBack_AewnaAccount);
        NetTool.Net.addMessageListener(MesOpcode.FISH_GAME_OVER, netCallBack_GameReport);

        StartCoroutine(startGetRoomInfo());
        return true;
    }
    /// <summary>
    /// Builds the panels that need a seated main player. It is called once from
    /// netCallBack_GetRoomInfo after the seating loop, because the alms panel is placed from the
    /// main player's cannon, which must already be in playerSeat.
    /// </summary>
    private void initOnSetData(int mySeat)
    {
        //=============================
        //  创建技能面板
        //=============================
        GameObject skillBar = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "SkillBar");
        skillBar = Instantiate(skillBar);
        skillBar.transform.SetParent(_uiPanel, false);
        // Index 0 makes the skill bar the first child of the panel, so it is drawn beneath the
        // cannons and buttons added earlier.
        skillBar.transform.SetSiblingIndex(0);
        skillBar.AddComponent<FSkillManage>();
        /////////////////////////////////////////////
        ///创建活动
        GameObject alms = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "Alms");
        alms = Instantiate(alms);
        alms.transform.SetParent(_uiPanel, false);
        GCAlms GCAlmsComp = alms.AddComponent<GCAlms>();
        GCAlmsComp.style = 1;
        GCAlmsComp.init(getCannonById(PlayerDataManager.Manage.Main.id).transform.localPosition.x);
        if (FishWorld.CurrentArena.type == 1 || isDtArena)//初级场和地堡SDK创建任务
        {
            //============================
            //创建 新手任务面板
            if (ChannelPermission.Manage.getPermission("Exchange") > 0)
            {
                GameObject newbieTaskManage = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "FNewbieTask");
                newbieTaskManage = Instantiate(newbieTaskManage);
                newbieTaskManage.transform.SetParent(_uiPanel, false);
                this._newbieTask = newbieTaskManage.AddComponent<FNewbieTask>();
                // The subscription keeps the newbie panel in step with later task updates, and the
                // direct call draws the tasks the player already holds.
                PlayerDataManager.Manage.Main.UpdataTasks += new UpdataPlayerDataHandler_Tasks(updataShowTasks);
                updataShowTasks(0, PlayerDataManager.Manage.Main.Tasks);
            }
        }
        if (FishWorld.CurrentArena.type == 1)
        {

            //创建子弹面板
            createWarheadManager(false);

            //创建比赛面板
            GameObject sports = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "sports");
            sports = Instantiate(sports);
            sports.transform.SetParent(_uiPanel, false);
            sports.AddComponent<FSports>();

            //创建闯关任务板
            GameObject rewardTask = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "FRewardTask");
            rewardTask = Instantiate(rewardTask);
            rewardTask.transform.SetParent(_uiPanel, false);
            rewardTask.AddComponent<FRewardTask>();

            rTaskEnd = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "FRewardTaskEnd");
            rTaskEnd = Instantiate(rTaskEnd);
            rTaskEnd.transform.SetParent(_uiPanel, false);
        }
        if (FishWorld.CurrentArena.type == 3 || FishWorld.CurrentArena.type == 2)
        {
            // The sign-up button is hidden once the main player is already signed up.
            gameSignUp.setShow(!PlayerDataManager.Manage.Main.Fish.isSigned);
        }
        if (isDtArena && PlayerPrefs.GetInt("FirstEnterDT", 0) == 0)
        {
            // The preference is written before the window opens, so the help shows only on the
            // first visit to a type-10 arena.
            PlayerPrefs.SetInt("FirstEnterDT", 1);
            WindowManage.Manage.createWindow<WMenuhelp>(WindowID.Menuhelp, delegate (WMenuhelp wMenuhelp)
            {
                wMenuhelp.showmenuhelp();
            }, null, true);
        }
        // Clearing the flag stops repeated room-info replies from rebuilding these panels; the
        // loading bar is then completed.
        isFistInit = false;
        Loading.toProgress(1f);
        LogManage.Manage.submitGameLog("EnterRoom", 1540);
    }
    /// <summary>
    /// 获取转移后的座位号索引
    /// </summary>
    /// <param name="seatId">后台返回的座位号</param>
    /// <returns></returns>
    private int getShowSeatId(int seatId)
    {
        // Turns a server seat 1..4 into a screen slot through seatRelation; before the table
        // exists, or for a seat outside 1..4 (which is logged), it falls back to slot 1. Example:
        // with seatRelation {2,3,0,1}, server seat 3 gives seatRelation[2] = 0, the left-down
        // cannon.
        if (null == this.seatRelation)
            return 1;
        if (seatId > 0 && seatId < 5)
            return this.seatRelation[seatId - 1];
        Debug.LogError("getIndex  seatId = " + seatId);
        return 1;
    }
    public bool playerSeatContainsKey(int id)
    {
        if (null == this.playerSeat)
            return false;
        return playerSeat.ContainsKey(id);
    }
    /// <summary>
    /// 获取索引座位的发炮位置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Vector3 getCannonPostion(int id)
    {
        // Expects startGanme to have created playerSeat; ids that are not seated give
        // Vector3.zero.
        if (playerSeat.ContainsKey(id))
        {
            return cannonArray[playerSeat[id]].getCannonPosition();
        }
        else
        {
            return Vector3.zero;
        }
    }
    public FCannon getCannonById(int pid)
    {
        // Returns null both before startGanme has run and for ids that are not seated.
        if (null == this.playerSeat) return null;
        if (playerSeat.ContainsKey(pid))
        {
            int index = playerSeat[pid];
            return cannonArray[index];
        }
        return null;
    }
    public FShowMoney getShowMoneyBox()
    {
        // Expects the main player to be seated and the money boxes to exist, which means a
        // non-type-10 arena.
        int index = playerSeat[PlayerDataManager.Manage.Main.id];
        return showMoneyArray[index];
    }

    public Font getFishDieFont(int pid)
    {
        return fishDieFont[pid == PlayerDataManager.Manage.Main.id ? 0 : 1];
    }
    //获取房间信息推送
    IEnumerator startGetRoomInfo()
    {
        // Sends the request up to six times, three seconds apart, and netCallBack_GetRoomInfo ends
        // the loop when a reply arrives. Only if the sixth wait passes without a reply (about 18 s
        // after the first send) are the failure tip and log issued and the loading bar completed.
        for (int i = 0; i < 6; i++)
        {
            CommonData data = new CommonData();
            data.intNums.Add(GameData.ROOM_ID);
            NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_GET_ROOM_INFO, data, true);
            yield return new WaitForSeconds(3f);
            if (i >= 5)
            {
                NotifyManage.Manage.notifyTips(66);
                LogManage.Manage.submitGameLog("GetRoomInfoFail", 1540);
                Loading.toProgress(1f);
            }
        }
    }
    //返回链接
    void netCallBack_GetRoomInfo(NetPacket packet)
    {
        // Ends the startGetRoomInfo retry loop, along with any other coroutine running on this
        // component.
        StopAllCoroutines();
        com.galvolor.plat.model.show.ShowRoom sr = packet.getBody<com.galvolor.plat.model.show.ShowRoom>();
        // Clearing first lets a repeated reply reseat everyone, since setPlayerData uses
        // Dictionary.Add, which throws on an id already present.
        playerSeat.Clear();
        // The first actor's server seat decides the layout: seats 1 and 2 keep the identity
        // mapping, while seats 3 and 4 swap the top and bottom rows so that actor is drawn at the
        // bottom, and FishWorld.IsFlip records the flip.
        int mseat = sr.actor[0].player.coord.x;
        seatRelation = new int[4];
        // Example: a first actor at seat 4 gives seatRelation {2,3,0,1}, so server seat 4 maps to
        // slot 1, the right-down cannon.
        if (mseat == 1 || mseat == 2)
        {
            seatRelation[0] = 0;
            seatRelation[1] = 1;
            seatRelation[2] = 2;
            seatRelation[3] = 3;
            FishWorld.IsFlip = false;//角度不需要翻转
        }
        else
        {
            seatRelation[0] = 2;
            seatRelation[1] = 3;
            seatRelation[2] = 0;
            seatRelation[3] = 1;
            FishWorld.IsFlip = true;//角度需要翻转
        }
        // Type 9 hides the cannons of server seats 2 and 3, whichever slots they map to.
        if (FishWorld.CurrentArena.type == 9)
        {
            cannonArray[seatRelation[1]].gameObject.SetActive(false);
            cannonArray[seatRelation[2]].gameObject.SetActive(false);
        }

        for (int i = 0; i < sr.actor.Count; i++)
        {
            com.galvolor.plat.model.show.ShowActor sa = sr.actor[i];
            if (null != sa.player)//只有为真正玩家是才设置UI
            {
                setPlayerData(sa);
            }
            else
            {
                com.galvolor.plat.model.show.ShowMonster sm = sa.monster;
                sm.birthTime = 0;
                FFishManage.Manage.createFish(sa.monster, sa.attrib, false);
            }
        }
        if (FishWorld.CurrentArena.isQuick)//如果是快速对战
        {
            // In quick arenas the whole HUD stays hidden behind the waiting window until the room
            // is playing; netCallBack_UpdataRoomInfo reveals it later.
            bool isShow = sr.state == com.galvolor.plat.model.enums.RoomState.RoomPlaying;
            WindowManage.Manage.createWindow<WFreeWaiting>(WindowID.Waiting, delegate (WFreeWaiting wait)
            {
                if (isShow)
                {
                    wait.colse();
                }
                else
                {
                    wait.toTopShow();
                }
            }, this.transform);
            _uiPanel.gameObject.SetActive(isShow);
        }


        // This runs after the seating loop so initOnSetData can find the main player's cannon.
        if (isFistInit)
        {
            initOnSetData(mseat);
        }
    }
    void netCallBack_UpdataRoomInfo(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowRoom sr = packet.getBody<com.galvolor.plat.model.show.ShowRoom>();
        // Only the switch to playing is acted on: it shows the HUD and closes the waiting window,
        // and all other states are ignored.
        if (sr.state == com.galvolor.plat.model.enums.RoomState.RoomPlaying)
        {
            _uiPanel.gameObject.SetActive(true);
            WindowManage.Manage.createWindow<WFreeWaiting>(WindowID.Waiting, delegate (WFreeWaiting wait)
            {
                wait.colse();
            });
        }
    }

    //玩家进入
    void netCallBack_PlayerEnter(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowActor p = packet.getBody<com.galvolor.plat.model.show.ShowActor>();
        // Goes through setPlayerData, which needs actor.player to be set and throws if the id is
        // already seated.
        setPlayerData(p);
    }
    //玩家离开
    void netCallBack_PlayerLeave(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowActor p = packet.getBody<com.galvolor.plat.model.show.ShowActor>();
        // Unknown ids are ignored; otherwise the cannon and money box are hidden, the player's
        // data is dropped and the slot is freed for the next entrant.
        if (playerSeat.ContainsKey(p.id))
        {
            setDisplayCannon(playerSeat[p.id], false);
            PlayerDataManager.Manage.removePlayerData(p.id);
            playerSeat.Remove(p.id);
        }
    }
    /// <summary>
    /// 比赛的的总账单
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_AewnaAccount(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowGameReport gr = packet.getBody<com.galvolor.plat.model.show.ShowGameReport>();
        // The account window is created once and cached through its creation callback; later
        // reports reuse it.
        if (null == account)
        {
            WindowManage.Manage.createWindow<WAccount>(WindowID.Account, delegate (WAccount acc)
            {
                this.account = acc;
                account.showData(gr);
            }, this.transform);
        }
        else
        {
            account.showData(gr);
        }
    }
    /// <summary>
    /// 排行榜奖励
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_GameReport(NetPacket packet)
    {
        WindowManage.Manage.createWindow<WAccountRanList>(WindowID.ARanList, delegate (WAccountRanList arl)
        {
            arl.showData(packet);
        }, this.transform);
    }
    public void changeSignShowState(bool isShow)
    {
        // Sign-up visibility changes only while the account window is absent or inactive, so the
        // button does not appear over the results.
        if (null == account || !account.gameObject.activeSelf)
        {
            gameSignUp.setShow(isShow);
        }
    }
    /// <summary>
    /// 开关玩家炮台
    /// </summary>
    /// <param name="index">座位ID</param>
    /// <param name="soh">炮台开关</param>
    public void setDisplayCannon(int index, bool soh)
    {
        // index is a screen slot 0..3 taken from playerSeat, not a server seat; money boxes exist
        // only outside type-10 arenas.
        cannonArray[index].showCannon(soh);
        if (!isDtArena) showMoneyArray[index].gameObject.SetActive(soh);
    }
    /// <summary>
    /// 创建炮台数据
    /// </summary>
    /// <param name="sa"></param>
    public void setPlayerData(com.galvolor.plat.model.show.ShowActor sa)
    {
        // Order matters: the slot is registered and the PlayerData added before the cannon is
        // configured, and the cannon is shown last.
        int seat = getShowSeatId(sa.player.coord.x);
        playerSeat.Add(sa.player.id, seat);
        //创建玩家数据
        PlayerData pd = PlayerDataManager.Manage.addPlayerData(sa.player);
        if (!isDtArena)
        {
            // Only the main player's box gets the extra display, and only the main player gets the
            // shop buttons, placed at that cannon's x.
            if (sa.player.id == PlayerDataManager.Manage.Main.id)
            {
                if (FishWorld.CurrentArena.type == 3 || FishWorld.CurrentArena.isQuick)
                {
                    showMoneyArray[seat].opengExtraShowData(true, false);//点权，不充值
                }
                else if (FishWorld.CurrentArena.type == 2)
                {
                    showMoneyArray[seat].opengExtraShowData(true, true);//点权并且充值
                }

                //创建按钮组合
                createPlayerButton(cannonArray[seat].transform.GetComponent<RectTransform>().anchoredPosition.x);
            }
            showMoneyArray[seat].setListenerTarget(PlayerDataManager.Manage.getPlayerData(sa.player.id));
        }
        //设置炮台数据
        cannonArray[seat].setData(sa.player.coord.x, pd, getFishDieFont(pd.id));
        //设置炮口
        cannonArray[seat].setGunBarrel(sa.player.fish.weaponId);
        //设置炮台
        cannonArray[seat].setBarbette(sa.player.fish.armorId);
        //初始化炮的属性;
        cannonArray[seat].initAttrib(sa.attrib);
        //启用炮台
        setDisplayCannon(seat, true);
    }
    //创建玩家炮台
    FCannon createCannon(int seatid, Vector2[] anchored, float x)
    {
        GameObject cannon = ResourcesManage.Manage.loadAsset<GameObject>("Fish/Cannon/", "fish", "Cannon");
        cannon = Instantiate(cannon);

        RectTransform cannonRe = (RectTransform)cannon.transform;
        cannonRe.transform.SetParent(_uiPanel, false);
        cannonRe.anchorMin = anchored[0];
        cannonRe.anchorMax = anchored[1];
        // Slots 1 and 2 sit 55 units above the bottom edge and slots 3 and 4 sit 55 units below
        // the top; x is the inward offset chosen in startGanme.
        cannonRe.anchoredPosition = new Vector2(x, seatid <= 2 ? 55 : -55);

        FCannon gc = cannon.AddComponent<FCannon>();
        gc.setSetIndex(seatid);

        gc.showCannon(false);
        return gc;
    }
    //创建金币数
    FShowMoney createShowMoney(Vector2[] anchored, Vector2 pivot, float y, bool isUp)
    {
        GameObject moneyShowGb = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "showMoney");
        moneyShowGb = Instantiate(moneyShowGb);

        RectTransform moneyRe = (RectTransform)moneyShowGb.transform;
        moneyRe.transform.SetParent(_uiPanel, false);
        moneyRe.anchorMin = anchored[0];
        moneyRe.anchorMax = anchored[1];
        moneyRe.pivot = pivot;
        // The y parameter is the vertical offset (±10 from startGanme), paired with a fixed
        // horizontal offset of 1 unit.
        moneyRe.anchoredPosition = new Vector2(1f, y);

        FShowMoney fm = moneyShowGb.AddComponent<FShowMoney>();
        fm.initShow(isUp);

        // Stays inactive until setDisplayCannon shows it for a seated player.
        moneyShowGb.SetActive(false);
        return fm;
    }
    //创建子弹种类判定
    FWarheadManage createWarheadManager(bool inLeft)
    {
        GameObject warheadMg = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "warhead");
        warheadMg = Instantiate(warheadMg);

        RectTransform Re = (RectTransform)warheadMg.transform;
        Re.transform.SetParent(_uiPanel, false);
        FWarheadManage Comp = warheadMg.AddComponent<FWarheadManage>();

        Comp.init(inLeft);
        return Comp;
    }

    /// <summary>
    /// 创建商店按钮
    /// </summary>
    void createPlayerButton(float x)
    {
        GameObject playerButtonGb = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "playerButton");
        playerButtonGb = Instantiate(playerButtonGb);

        RectTransform Re = (RectTransform)playerButtonGb.transform;
        Re.transform.SetParent(_uiPanel, false);
        FPlayerMenu fm = playerButtonGb.AddComponent<FPlayerMenu>();

        // x comes from the main player's cannon anchored position, so the buttons line up with
        // that cannon.
        fm.setPostion(x);
        playerButtonGb.SetActive(true);
    }

    /// <summary>
    /// 创建ticket提示 FShowTicket  showTicket
    /// </summary>
    /// <param name="x"></param>

    void createTicketHint(float x)
    {
        GameObject showTicketGb = ResourcesManage.Manage.loadAsset<GameObject>("Fish/UI/", "fish", "showTicket");
        showTicketGb = Instantiate(showTicketGb);

        RectTransform Re = (RectTransform)showTicketGb.transform;
        Re.transform.SetParent(_uiPanel, false);
        FShowTicket fm = showTicketGb.AddComponent<FShowTicket>();

        fm.setPostion(x);
    }
    private void updataShowTasks(short opconde, com.galvolor.plat.model.show.ShowTasks tasks)
    {
        com.galvolor.plat.model.show.ShowTaskType guide = tasks.guide;
        // Shows the first guide task when one exists, except in arena template 1024; otherwise a
        // ranking entrance is shown, depending on the template id and the FishRanking permission.
        if (guide.task.Count > 0 && GameData.ARENA_TMPL_ID != 1024)
        {

            if (_newbieTask != null)
            {
                _newbieTask.showTask(guide.task[0]);
            }

        }
        else
        {
            if (GameData.ARENA_TMPL_ID != 1001 && GameData.ARENA_TMPL_ID != 1023 && ChannelPermission.Manage.getPermission("FishRanking") == 1)
                _newbieTask.showRankingEntrance();
        }
    }

    //开启闯关记分
    public void rewardEnd(int index)
    {
        // Hides every child and then shows the one at index, which must be less than the child
        // count; the banner closes itself after two seconds through Invoke.
        for (int i = 0; i < rTaskEnd.transform.childCount; i++)
        {
            rTaskEnd.transform.GetChild(i).gameObject.SetActive(false);
        }
        rTaskEnd.transform.GetChild(index).gameObject.SetActive(true);
        rTaskEnd.SetActive(true);

        Invoke("closeRewardEnd", 2f);
    }
    private void closeRewardEnd()
    {
        rTaskEnd.SetActive(false);
    }
    /// <summary>
    /// As a field initializer, this reads the arena type from FishWorld.CurrentArena when the
    /// component is created, not when startGanme runs.
    /// </summary>
    bool isDtArena = FishWorld.CurrentArena.type == 10;

}
