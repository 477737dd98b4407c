/*
 * Runs the table scene: seats, ranking list, betting desktops, gold pool, countdown tip and chat
 * lines. Awake attaches components to fixed child objects and registers handlers for server
 * messages before it requests the game state. The init message fills seats, rankings, bets and
 * banker. State updates switch the phase: betting opens, cards are dealt face down by a coroutine,
 * or a rest countdown starts. A lottery-draw message starts a coroutine that reveals the banker's
 * and each desktop's cards, animates chips among desktops, banker, pool and players, and then
 * resets the table. clock runs every second and counts down the tip text.
 */
using com.galvolor.plat.model.show;
using com.hawk.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
public class Friedgoldenflower : MonoBehaviour {

    /// <summary>
    /// 数据
    /// </summary>
    FGFTopBar topBar = null;//庄家，最近开，牌显示
    /// <summary>
    /// One entry per child of "Bg/RankingList", each given its 0-based index as setId.
    /// </summary>
    FGFPlayer_Resume[] rankingList = null;
    /// <summary>
    /// Seats are numbered from 1, so a seatId from the server is looked up as players[seatId - 1].
    /// </summary>
    FGFPlayer[] players = null;
    FGFDesktop[] desktops = null;
    FGFBottom bottom = null;

    Transform goldPool = null;
    Text goldPoolText = null;

    GameObject tipsParent = null;
    Text tipsText = null;

    /// <summary>
    /// Set to the "Bg/Role" transform in Awake and used as the chip origin and target for players
    /// without a seat.
    /// </summary>
    Transform noSitPlayer= null;//不在内的坐标

    FGFGoldManage goldManage = null;
    FGFDealPokerManage dealPoker = null;
    FGFFirst first = null;

    /// <summary>
    /// Only Stake lets a desktop click send a bet.
    /// </summary>
    FGFGameState gameState = FGFGameState.Stake;

    /// <summary>
    /// Seconds left in the tip countdown; clock shows it and counts it down to zero.
    /// </summary>
    int tipsTime = 0;
    /// <summary>
    /// Format string whose {0} is replaced by the remaining seconds.
    /// </summary>
    string tipsString = "";

    void Awake()
    {
        GameObject topBarTf = transform.FindChild("Bg/TopBar").gameObject;
        topBar = topBarTf.AddComponent<FGFTopBar>();

        Transform rankingListTf = transform.FindChild("Bg/RankingList");
        rankingList = new FGFPlayer_Resume[rankingListTf.childCount];
        for (int i = 0; i < rankingList.Length; i++)
        {
            GameObject obj = rankingListTf.GetChild(i).gameObject;
            rankingList[i] = obj.AddComponent<FGFPlayer_Resume>();
            rankingList[i].setId = i;
        }

        Transform setPlayersTf = transform.FindChild("Bg/SetPlayers");
        players = new FGFPlayer[setPlayersTf.childCount];
        for (int i = 0; i < setPlayersTf.childCount; i++)
        {
            GameObject obj = setPlayersTf.GetChild(i).gameObject;
            players[i] = obj.AddComponent<FGFPlayer_Sit>();
            // 1-based so it matches the server's seatId.
            players[i].setId = i + 1;
        }

        Transform desktopsTf = transform.FindChild("Bg/Desktops");
        desktops = new FGFDesktop[desktopsTf.childCount];
        for (int i = 0; i < desktops.Length; i++)
        {
            GameObject obj = desktopsTf.GetChild(i).gameObject;
            desktops[i] = obj.AddComponent<FGFDesktop>();
            desktops[i].desktopId = i;
            // Each desktop reports its 0-based index to the click callback.
            desktops[i].addButtonListener(btnCallBack_ClickDesktopListener);
        }

        // Static field shared with getMainChat, which needs this Awake to have run.
        displayNewInformation = transform.FindChild("Bg/displayNewInformation") as RectTransform;

        GameObject bottomTf = transform.FindChild("Bg/Bottom").gameObject;
        bottom = bottomTf.AddComponent<FGFBottom>();

        goldPool = transform.FindChild("Bg/GoldPool");
        Button goldPoolBtn = goldPool.GetComponent<Button>();
        goldPoolBtn.onClick.AddListener(callBack_GoldPool);
        goldPoolText = goldPool.FindChild("Figure").GetComponent<Text>();

        GameObject menu = transform.FindChild("Bg/Menu").gameObject;
        menu.AddComponent<FGFMenu>();

        tipsText = transform.FindChild("Bg/Tips/Text").GetComponent<Text>();
        tipsParent = tipsText.transform.parent.gameObject;
        // Zero hides the tip on the first clock tick.
        tipsTime = 0;

        Transform afficheBoxObj=transform.FindChild("Bg/AfficheBox");
        NotifyManage.Manage.setAfficheParent(afficheBoxObj);

       
        Button combatGains = transform.FindChild("Bg/CombatGains").GetComponent<Button>();
        combatGains.onClick.AddListener(callBack_CombatGains);

        Button Chats = transform.FindChild("Bg/Chat").GetComponent<Button>();
        Chats.onClick.AddListener(callBack_Chat);

        Button Roles = transform.FindChild("Bg/Role").GetComponent<Button>();
        Roles.onClick.AddListener(callBack_Role);

        noSitPlayer = transform.FindChild("Bg/Role");
        goldManage = transform.FindChild("Bg/GoldLayer").gameObject.AddComponent<FGFGoldManage>();
        // Runs after the desktops array is built, because the gold manager is set up from it.
        goldManage.initByDesktops(desktops);

        dealPoker = transform.FindChild("Bg/DealPoker").gameObject.AddComponent<FGFDealPokerManage>();

        first = transform.FindChild("Bg/First").gameObject.AddComponent<FGFFirst>();

        setPlayers = transform.FindChild("Bg/SetPlayers") as RectTransform;

        // Opens the chat window; Start later looks up "WChat(Clone)" by name and deactivates it.
        callBack_Chat();

        NetTool.Net.addMessageListener(MesOpcode.FGF_INIT_GAME, netCallBack_InitGame);
        NetTool.Net.addMessageListener(MesOpcode.FGF_SET_PLAYER_LEAVE, netCallBack_OnPlayerLeave);
        NetTool.Net.addMessageListener(MesOpcode.FGF_OTHER_PLAYER_SET, netCallBack_OnOplayerSet);
        NetTool.Net.addMessageListener(MesOpcode.FGF_RANKING, netCallBack_Ranking);
        NetTool.Net.addMessageListener(MesOpcode.FGF_PLAYER_BECOME_BANKER, netCallBack_OnPlayerBecomeBanker);
        NetTool.Net.addMessageListener(MesOpcode.FGF_SET_PLAYER_BAT, netCallBack_OnSetPlayerBet);
        NetTool.Net.addMessageListener(MesOpcode.FGF_UPDATE_STATE, netCallBack_UpdateState);
        // Handlers are registered before the requests below, so their replies reach them.
        NetTool.Net.addMessageListener(MesOpcode.FGF_LOTTERY_DRAW, netCallBack_LotteryDraw);
        //请求进入游戏
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_INIT_GAME);
        //请求排行榜
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_MACHINE_SENDCHAT);
    }


    //***************************开奖动画*********************************

    /// <summary>
    /// 开奖
    /// </summary>
    /// <param name="showCard"></param>
    public void netCallBack_LotteryDraw(NetPacket packet)
    {
        ShowCard showCard = packet.getBody<ShowCard>();
        // Runs as a coroutine so the reveal and chip flights can wait between steps.
        StartCoroutine(startLotteryDraw(showCard));
    }

    System.Collections.IEnumerator startLotteryDraw(ShowCard showCard) {
        // Kept to compare with the balance after the animation and pick the win or loss sound.
        long oldMoney = PlayerDataManager.Manage.Main.Basic.gameMoney;
        // Banker's net from the desktops: a won desktop subtracts its betSum and a lost one adds
        // it, so bets of 100 won and 300 lost give -100 + 300 = 200.
        long zjsy = 0;
        for (int i = 0; i < desktops.Length; i++)
        {
            zjsy += (showCard.bet[i].isWin ? -1 : 1) * showCard.bet[i].betSum;
        }
        // Entries 0 to desktops.Length - 1 are read as the desktops and the last entry as the
        // banker, so the list needs at least desktops.Length entries.
        ShowBet zjBet = showCard.bet[showCard.bet.Count-1];
        for (int i = 0; i < 3; i++)
        {
            // The first card shows at once and each later card after 0.05 s.
            if(i != 0) yield return new WaitForSeconds(0.05f);
            SoundManager.Manage.playEffect(6005);
            topBar.showPoker(i, zjBet.card[i]);
        }
        // A net of zero or more shows result 1, a negative net shows 2, matching the 1 and 2 used
        // for won and lost desktops below.
        topBar.showPokerType(zjsy >= 0 ? 1 : 2, zjBet.cardType);

        //闲家
        for (int i = 0; i < desktops.Length; i++)
        {
            yield return new WaitForSeconds(0.5f);
            for (int j = 0; j < 3; j++)
            {
                if (j != 0) yield return new WaitForSeconds(0.05f);
                SoundManager.Manage.playEffect(6005);
                desktops[i].showPoker(j, showCard.bet[i].card[j]);
            }
            // 1 marks a won desktop and 2 a lost one for both the type label and the reward text.
            int wol = showCard.bet[i].isWin ? 1 : 2;
            desktops[i].showPokerType(wol, showCard.bet[i].cardType);
            desktops[i].showRewardText(wol);
        }

        //输的桌子上的筹码飞到庄家
        long isGoGoldPool = 0;
        for (int i = 0; i < desktops.Length; i++)
        {
            if (!showCard.bet[i].isWin)
            {
                goldManage.desktopGoldToPlayer(topBar.getPlayerPosition(), i, 999999999);//庄家
                isGoGoldPool += showCard.bet[i].betSum;
                yield return new WaitForSeconds(0.1f);
            }
        }       

        if(isGoGoldPool>0)
        {
            // Chip count is the total divided by 10000000 and kept within 5 to 15: 250000000 gives
            // 25 and is cut to 15, and 30000000 gives 3 and is raised to 5.
            int num = (int)Mathf.Clamp(isGoGoldPool / 10000000, 5, 15);//5-15 
            goldManage.goldToPosition(topBar.getPlayerPosition(), goldPool.position,num);//庄家 奖池
        }
        //奖池的筹码飞到赢的桌子上面
        for (int i = 0; i < desktops.Length; i++)
        {
            // Chips fly from the banker's position to each won desktop that holds bets.
            if (showCard.bet[i].isWin && showCard.bet[i].betSum > 0)
            {
                goldManage.playerGoldToDesktop(topBar.getPlayerPosition(), i, showCard.bet[i].betSum);//奖池 桌子
                yield return new WaitForSeconds(0.1f);
            }
        }

        yield return new WaitForSeconds(0.4f);

        //赢的桌子上面的筹码飞到玩家身上
        for (int i = 0; i < desktops.Length; i++)
        {
            if (showCard.bet[i].isWin && showCard.bet[i].betSum > 0)
            {
                // A first flight with a count of 1 goes from the desktop to the gold pool
                // position.
                goldManage.desktopGoldToPlayer(goldPool.position, i, 1);
                yield return new WaitForSeconds(0.05f);
                bool isShowMy = true;
                var playerBet = showCard.bet[i].playerBet;
                for (int j = 0; j < playerBet.Count; j++)
                {
                    // resourceId is treated as a 1-based seat number.
                    Vector3 playerPosition = players[playerBet[j].resourceId-1].getPlayerPosition();
                    goldManage.desktopGoldToPlayer(playerPosition, i, (int)playerBet[j].num);
                    // If the local player is among the seated bettors, the separate flight to the
                    // bottom bar is skipped so their chips are not shown twice.
                    if(playerBet[j].id == PlayerDataManager.Manage.Main.id)isShowMy = false;
                    yield return new WaitForSeconds(0.1f);
                }
                if (isShowMy)
                {
                    // The local player's own bet on this desktop flies to the bottom bar.
                    goldManage.desktopGoldToPlayer(bottom.getPlayerPosition(), i, (int)desktops[i].getMyBetNum());
                    yield return new WaitForSeconds(0.1f);
                }
                //自己看到的
                goldManage.desktopGoldToPlayer(noSitPlayer.position, i, 999999999);//自己
            }
        }
        // The balance is compared after all the waits, so any update made to it during the
        // animation decides which sound plays.
        if (PlayerDataManager.Manage.Main.Basic.gameMoney > oldMoney)
        {
            SoundManager.Manage.playEffect(6008);
        }
        else
        {
            SoundManager.Manage.playEffect(6006);
        }
        // Type 1 shows the top winner, if there is one, for 2 s; any other type opens the pool
        // window with the pool payout, winners and winner count.
        if (showCard.type == 1)
        {
            if (showCard.winMost.Count > 0)
            {
               first.setShow(showCard.winMost[0]);
            }
            yield return new WaitForSeconds(2);
            first.setShow(null);
        }
        else
        {           
            first.setShow(null);
            WindowManage.Manage.createWindow<WFGFGoldPool>(WindowID.FGFGoldPool, delegate(WFGFGoldPool gp)
            {
                gp.showData(showCard.poolOpenMoney,showCard.winMost,showCard.winPlayerNum);
            });
            SoundManager.Manage.playEffect(6003);
            yield return new WaitForSeconds(2);
        }
        // Cards and desktops are cleared only after the full sequence has played.
        topBar.resetPoker();
        for (int i = 0; i < desktops.Length; i++)
        {
            desktops[i].resetDesktop();
        }
    }

    //******************************UI数据相关************************

    void Start()
    {
        // clock first runs after 1 s and then every second until OnDestroy cancels it.
        InvokeRepeating("clock", 1f, 1f);
        // GameObject.Find returns null when no such object exists, so this needs the chat window
        // opened in Awake to exist already.
        GameObject obj = GameObject.Find("WChat(Clone)");
        obj.SetActive(false);
        SoundManager.Manage.playBGM(6009);
    }
    /// <summary>
    /// 释放
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke("clock");
    }



    /// <summary>
    /// 时钟
    /// </summary>
    public void clock()
    {
        // With tipsTime at 3, the tip shows 3, 2 and 1 on three ticks and is hidden on the fourth.
        if (tipsTime > 0)
        {
            tipsText.text = string.Format(tipsString, tipsTime);
            tipsParent.SetActive(true);
            tipsTime--;
        }
        else
        {
            tipsParent.SetActive(false);
        }
    }

    /// <summary>
    /// 设置游戏状态
    /// </summary>
    /// <param name="type"></param>
    void setGameState(int type, int tipsT)
    {
        // Set before the branches; the deal and draw states reset it to 0, so they show no
        // countdown.
        tipsTime = tipsT;
        // Any other type changes only tipsTime and leaves the state and format as they were.
        if (type == 4)//休息中
        {
            gameState = FGFGameState.Sleep;
            tipsString = "休息一下 {0:d}";
        }
        else if (type == 2)
        {//亮牌 显示牌背面
            gameState = FGFGameState.DealPoker;
            tipsTime = 0;
            StartCoroutine(showDealPoker());
        }
        else if (type == 1)//押注状态
        {
            SoundManager.Manage.playEffect(6007);
            gameState = FGFGameState.Stake;
            tipsString = "请下注 {0:d}";
        }
        else if (type == 3)//开奖
        {
            gameState = FGFGameState.LotteryDraw;
            tipsTime = 0;
        }
    }

    /// <summary>
    /// 点击下注按钮回调
    /// </summary>
    /// <param name="id"></param>
    public void btnCallBack_ClickDesktopListener(int id)
    {
        if (gameState == FGFGameState.Stake)
        {
                // makersType 2 and 4 block betting, each with its own tip; every other value sends
                // the bet.
                if (PlayerDataManager.Manage.Main.gflower.makersType != 2
                && PlayerDataManager.Manage.Main.gflower.makersType != 4)
                {
                    //点击下注原声
                    SoundManager.Manage.playEffect(6004);
                    CommonData cd = new CommonData();
                    // The desktop is sent 1-based, and netCallBack_OnSetPlayerBet subtracts 1
                    // again.
                    cd.longNums.Add(id + 1);
                    // The stake comes from the amount currently chosen in the bottom bar.
                    cd.longNums.Add(bottom.getPlayerBetNum());
                    NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FGF_PLAYER_BET, cd);
                }
                else if (PlayerDataManager.Manage.Main.gflower.makersType == 2)
                {
                    NotifyManage.Manage.notifyTips(170);
                }
                else if (PlayerDataManager.Manage.Main.gflower.makersType == 4)
                {
                    NotifyManage.Manage.notifyTips(178);
                }
        }
        else
        {
            NotifyManage.Manage.notifyTips(173);
        }
    }


    /// <summary>
    /// 显示亮牌
    /// </summary>
    System.Collections.IEnumerator showDealPoker()
    {
        for (int j = 0; j < 3; j++)
        {
            SoundManager.Manage.playEffect(6002);
            // A new array each pass carries this pass's index to the callback; a closure over j
            // would see the shared loop variable after the loop moved on.
            int[] id= {j};
            //庄家
            dealPoker.prokerFlyPosition(topBar.getPokerPosition(j), delegate (int[] x) {
                // -1 shows the card without a face value once it lands.
                topBar.showPoker(x[0], -1);
            }, id);
            yield return new WaitForSeconds(0.03f);
        }

        // The banker's three cards go first, then each desktop's three, with a 0.15 s pause before
        // each desktop.
        for (int i = 0; i < desktops.Length; i++)
        {
            yield return new WaitForSeconds(0.15f);
            for (int j = 0; j < 3; j++)
            {
                SoundManager.Manage.playEffect(6002);
                int[] id = { i, j };
                dealPoker.prokerFlyPosition(desktops[i].getPokerPosition(j), delegate (int[] x) {
                    desktops[x[0]].showPoker(x[1], -1);
                },id);
                yield return new WaitForSeconds(0.03f);
            }
        }
    }

    /// <summary>
    /// 初始化游戏
    /// </summary>
    /// <param name="packet"></param>
    public void netCallBack_InitGame(NetPacket packet)
    {
        ShowGflowerGame sgfg = packet.getBody<ShowGflowerGame>();
        // State and countdown are set before the seats and bets are filled.
        setGameState(sgfg.state, sgfg.stateTime);//初始化游戏状态
        for (int i = 0; i < sgfg.playerList.Count; i++)//初始化玩家数据
        {
            // Each listed player goes to the seat at seatId - 1; seats missing from the list are
            // left unchanged.
            players[sgfg.playerList[i].seatId - 1].setShowPlyer(sgfg.playerList[i]);
        }
        if (sgfg.specialSeat.Count > 0)
        {
            for (int i = 0; i < rankingList.Length; i++)//排行榜
            {
                // A non-empty list is read at every ranking slot index, so it must have at least
                // rankingList.Length entries.
                rankingList[i].showResume(sgfg.specialSeat[i], 2);
            }
        }
        for (int i = 0; i < sgfg.playerBet.Count; i++)         //获得自己的下注信息
        {
            // Bet entry i belongs to desktop i.
            desktops[i].setMyBetNum(sgfg.playerBet[i]);
        }

        // The first entry of makersList is the banker, so the list must not be empty.
        topBar.setBanker(sgfg.makersList[0]);//设置庄家信息
        topBar.setWithPlayers(sgfg);//设置跟坐哪些人

        goldPoolText.text = FGFTools.FormattingNumbers(sgfg.pool);
        // These overwrite the static defaults declared below.
        BecomeBankerMiniGold = sgfg.makersThreshold;//上庄最小条件
        FollowBankerMiniGold = sgfg.withMakersThreshold;//跟庄最小条件
        Loading.toProgress(1);//进度条到底


    }
    /// <summary>
    /// 某个玩家坐下
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_OnOplayerSet(NetPacket packet)
    {
        ShowGflowerActor sgfp = packet.getBody<ShowGflowerActor>();
        players[sgfp.seatId-1].setShowPlyer(sgfp);

        //点击按钮变得不可交互
        setPlayers.GetChild(sgfp.seatId - 1).gameObject.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// 某个玩家离开
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_OnPlayerLeave(NetPacket packet)
    {
        ShowGflowerActor sfg = packet.getBody<ShowGflowerActor>();
        // For any player other than the local one, the cached player data under the message's id
        // is removed; the local player's data is kept.
        if (sfg.player!=null&&sfg.player.id != PlayerDataManager.Manage.Main.id)
        {
            PlayerDataManager.Manage.removePlayerData(sfg.id);
        }
        players[sfg.seatId-1].setShowPlyer(null);
        //点击按钮变得可交互
        setPlayers.GetChild(sfg.seatId - 1).gameObject.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_Ranking(NetPacket packet)
    {
        ShowResumeList resumes = packet.getBody<ShowResumeList>();
        // An empty list leaves the ranking as it was; a non-empty one must cover every slot.
        if (resumes.resumeList.Count > 0)
        {
            for (int i = 0; i < rankingList.Length; i++)//排行榜
            {
                rankingList[i].showResume(resumes.resumeList[i], 2);
            }
        }  
    }

    /// <summary>
    /// 刷新庄家信息
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_OnPlayerBecomeBanker(NetPacket packet)
    {
        ShowGflowerActor sfg = packet.getBody<ShowGflowerActor>();
        topBar.setBanker(sfg);
    }
    /// <summary>
    /// 跟客户端其他玩家 的下注情况的通知
    /// </summary>
    /// <param name="packet"></param>
    public void netCallBack_OnSetPlayerBet(NetPacket packet)
    {
        // longNums layout as read here: [0] seat (0 when not seated), [1] chip amount, [2] 1-based
        // desktop, [3] bettor id, [4] desktop total, [5] the value passed to setMyBetNum for the
        // local player.
        CommonData cd = packet.getBody<CommonData>();
        int i = (int)cd.longNums[2] - 1;
        if (cd.longNums[3] == PlayerDataManager.Manage.Main.id)
        {
            // For the local player, chips fly from the bottom bar.
            desktops[i].setMyBetNum(cd.longNums[5]);
            goldManage.playerGoldToDesktop(bottom.getPlayerPosition(), i, cd.longNums[1]);//自己
        }
        else
        {
            if (cd.longNums[0] > 0)
            {
                // Seated players send chips from their seat.
                goldManage.playerGoldToDesktop(players[cd.longNums[0] - 1].getPlayerPosition(), i, cd.longNums[1]);//站着的
            }
            else
            {
                //看着的往上跳
                noSitPlayer.transform.DOLocalJump(oldpos, 10, 1, 0.1f);
                goldManage.playerGoldToDesktop(noSitPlayer.position, i, cd.longNums[1]);//看着的
            }
        }
        // The desktop total is updated for every bet, whoever placed it.
        desktops[i].setTotalBetNum(cd.longNums[4]);
    }

    /// <summary>
    /// 更新状态
    /// </summary>
    /// <param name="packet"></param>
    public void netCallBack_UpdateState(NetPacket packet)
    {
        ShowGflowerGame sgfg = packet.getBody<ShowGflowerGame>();
        // Pool text is refreshed before the state changes.
        goldPoolText.text = FGFTools.FormattingNumbers(sgfg.pool);
        setGameState(sgfg.state, sgfg.stateTime);
    }




    /// <summary>
    /// 显示聊天信息
    /// </summary>
    /// <param name="word"></param>
    public static void getMainChat(string word, string myName, int lv)
    {
        // Keeps at most two chat lines under the container: the first call reuses the template
        // child, the second clones it, and later calls recycle child 0.
        GameObject go = null;
        displayNewInformationItem displayNewInformationItem=null;
        // With one child, a child that has no item yet is used in place; once it has one, a copy
        // is made so there are two lines.
        if (displayNewInformation.childCount< 2)
        {
            GameObject go2 = displayNewInformation.GetChild(0).gameObject;
            displayNewInformationItem = go2.GetComponent<displayNewInformationItem>();
            if (displayNewInformationItem == null)
            {
                go = go2;
                displayNewInformationItem = go.AddComponent<displayNewInformationItem>();
            }
            else
            {
                go = Object.Instantiate(go2);
            }
            
        }
        else
        {
            // With two children, the oldest line at index 0 is reused.
            go = displayNewInformation.GetChild(0).gameObject;
        }
        // The copy made by Instantiate already carries the item component, so this finds it in
        // every branch.
        displayNewInformationItem = go.GetComponent<displayNewInformationItem>();
        displayNewInformationItem.showData(word, myName,  lv);
        // Passing false keeps the line's local layout under the container.
        go.transform.SetParent(displayNewInformation, false);
        if (displayNewInformation.childCount == 2)
        {
            // The line just written moves to the end, so the newest message shows last.
            go.transform.SetSiblingIndex(displayNewInformation.childCount - 1);
        }
        go.SetActive(true);
    }

    /// <summary>
    /// Set in Awake; getMainChat fails if it is still null.
    /// </summary>
    private static RectTransform displayNewInformation=null;
    /// <summary>
    /// Default thresholds, replaced by the values from the init message.
    /// </summary>
    public static long BecomeBankerMiniGold = 50000000;//上庄条件；
    public static long FollowBankerMiniGold = 30000000;//跟庄条件；

    /// <summary>
    /// Local position that the no-seat marker jumps to when a spectator bets.
    /// </summary>
    Vector3 oldpos = new Vector3(-518, -250, 0);
    public void callBack_GoldPool()
    {
        WindowManage.Manage.createWindow<WJackpot>(WindowID.Jackpot, delegate (WJackpot Jackpot)
        {
            Jackpot.show();
        });
    }
    public void callBack_CombatGains()
    {
        WindowManage.Manage.createWindow<WTrendchart>(WindowID.Trendchart, delegate (WTrendchart Trendchart)
        {
            Trendchart.showRechargeRebat();
        });
    }
    public void callBack_Chat()
    {
        WindowManage.Manage.createWindow<WChat>(WindowID.Chat, delegate (WChat Chat)
        {
            Chat.showRechargeRebat();
        });
    }

    public void callBack_Role()
    {
        WindowManage.Manage.createWindow<WPlayerList>(WindowID.PlayerList, delegate (WPlayerList PlayerList)
        {
            PlayerList.showRechargeRebat();
        });
    }
    /// <summary>
    /// Same "Bg/SetPlayers" object as the seats; its child at seatId - 1 holds that seat's button.
    /// </summary>
    RectTransform setPlayers = null;
}
