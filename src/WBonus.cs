/*
 * Runs a two-stage prize pool window: a tier browser and a card-flip draw. Opening the browser
 * picks the highest tier the pool reaches, checks its toggle and shows that tier's items and
 * progress, and later pool updates redraw the selected tier. The claim button asks the server for
 * a draw through the same method that init also registers as a redirect handler. The FISH_BONUS
 * reply opens the draw panel with the player's winning row index. The draw then moves through
 * start and shuffle, pick a card, and close, all on one shared ten-second countdown, and each
 * stage is triggered by a click or by the timer running out.
 */
using System.Collections.Generic;
using UnityEngine;
using com.hawk.model;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using DG.Tweening;

/// <summary>
/// 奖金池
/// </summary>
public class WBonus : GameWindow
{
    /// <summary>
    /// Both panels are built before the handlers are attached, because the reply handler and the
    /// redirect hook use the fields these two calls fill.
    /// </summary>
    public override void init()
    {
        initBonuses();
        initPrizeDraw();

        // 向中心请求开奖reqRun
        RedirFuncManage.Manage.registerRedirFunction(6410, req_BonusesPrizeDraw);
        // 中心回复开奖result
        NetTool.Net.addMessageListener(MesOpcode.FISH_BONUS, netCallBack_BonusesPrizeDraw);
    }

    //************************************************************奖金池界面***********************************************
    private Transform bonusesWindow = null;
    // 奖池界面的标签数组
    private Toggle[] labelToggle = null;
    // 奖池界面的奖励列表
    private WBonusAwardItem[] awardArr = null;
    // 奖池中的奖品数量
    private Text bonusesNum = null;
    // 超出领奖池范围的组件
    private GameObject lower = null;
    // 奖池符合领取范围的组件
    private Transform available = null;
    private Image availableTitle = null;
    /// <summary>
    /// Progress bar whose size setBonusesPercent sets to current divided by target.
    /// </summary>
    private Scrollbar bonusesPercent = null;
    private Text bonusesPercentText = null;
    private Button bwPrizeDraw = null;
    private Button seeFishBooxButton = null;
    /// <summary>
    /// advance1 is shown while the kill count is under 5, and advance2 is shown once tiers are
    /// unlocked.
    /// </summary>
    private GameObject advance1 = null;
    private GameObject advance2 = null;
    /// <summary>
    /// 0 means no tier is reached. Otherwise it is a 1-based tier id, equal to the table id and to
    /// toggle index + 1.
    /// </summary>
    private int availableBonusId = 0; // 当前可领取的奖金池
    /// <summary>
    /// 1-based tier id last passed to showLabelData. The draw panel and the card reveal read their
    /// item rows from this tier.
    /// </summary>
    private int selectLabelId = 0;

    //************************************************************开奖界面***********************************************
    private Transform prizeDraw = null;
    //非开奖者的遮罩
    private Transform blackMask = null;
    // 卡牌数组
    private WBonusAwardCard[] cardArray = null;
    // 倒计时 
    private Text countDown = null;
    /// <summary>
    /// -1 tells startCountDown that no countdown coroutine is running; doCountDown sets it back
    /// to -1 once its count has ended.
    /// </summary>
    private int timeNum = 0;
    private Button pdPrizeDraw = null;  //领取按钮
    private GameObject pdPrizeDrawStart = null; // 红色按钮
    private GameObject pdPrizeDrawEnd = null;   // 绿色按钮
    /// <summary>
    /// cardCallBack sets this back to -1 after the reveal, so the next button press or timeout
    /// closes the window.
    /// </summary>
    private int awardIndex = -1;    // -1表示此玩家未参与本次翻牌 依次0,1,2,3 根据服务器端下发消息确定
    //*****************************************************方法**************************************

    /// <summary>
    /// 初始化奖金池界面
    /// </summary>
    private void initBonuses()
    {
        // 获取奖池界面物体 并绑定关闭按钮
        bonusesWindow = this.transform.FindChild("Bonuses");
        Button bwClose = bonusesWindow.FindChild("close").GetComponent<Button>();
        bwClose.onClick.AddListener(btnCallBack_CloseBonus);

        // 初始化奖金池的物品列表
        Transform bonusesAwardBg = bonusesWindow.FindChild("content/Award");
        // One item component per child of the Award node; showLabelData fills them in row order
        // from the tier's itemsArr.
        awardArr = new WBonusAwardItem[bonusesAwardBg.childCount];
        for (int i = 0; i < bonusesAwardBg.childCount; i++)
        {
            awardArr[i] = bonusesAwardBg.GetChild(i).gameObject.AddComponent<WBonusAwardItem>();
            awardArr[i].init();
        }

        // 初始化奖池的标签
        Transform bonusesLabelBg = bonusesWindow.FindChild("content/Label");
        labelToggle = new Toggle[bonusesLabelBg.childCount];
        // Toggle i maps to tier id i + 1.
        for (int i = 0; i < bonusesLabelBg.childCount; i++) setLabelToggle(bonusesLabelBg, i);
        bonusesNum = bonusesWindow.FindChild("bonuses/goleNum").GetComponent<Text>();
        //标签超出显示范围
        lower = bonusesWindow.FindChild("TipsBox/lower").gameObject;
        //标签符合显示范围
        available = bonusesWindow.FindChild("TipsBox/available");
        // 适合领取范围的子物体 适合领取范围的标签
        advance1 = available.FindChild("advance1").gameObject;
        // 超出领取范围的子物体 不适合领取范围的标签
        advance2 = available.FindChild("advance2").gameObject;
        availableTitle = available.FindChild("title").GetComponent<Image>();
        bonusesPercent = available.FindChild("Scrollbar").GetComponent<Scrollbar>();
        bonusesPercentText = available.FindChild("Scrollbar/Text").GetComponent<Text>();
        // 绑定领取物品按钮
        bwPrizeDraw = available.FindChild("prizeDraw").GetComponent<Button>();
        bwPrizeDraw.onClick.AddListener(btnCallBack_PrizeDraw);
        // 绑定查看捕鱼图鉴按钮
        seeFishBooxButton = available.FindChild("seeFishBoox").GetComponent<Button>();
        seeFishBooxButton.onClick.AddListener(btnCallBack_SeeFishBoox);
    }

    /// <summary>
    /// 初始化奖励标签组件 并绑定事件
    /// </summary>
    /// <param name="label"></param>
    /// <param name="i"></param>
    private void setLabelToggle(Transform label, int i)
    {
        labelToggle[i] = label.GetChild(i).GetComponent<Toggle>();
        // The listener reacts only when the toggle turns on, so clearing the other toggles does
        // not redraw anything. i is the method parameter, so each lambda keeps its own index.
        labelToggle[i].onValueChanged.AddListener((bool arg0) =>
        {
            if (arg0)
            {
                showLabelData(i + 1);
                SoundManager.Manage.playEffect(3);
            }
        });
    }

    /// <summary>
    /// 显示奖金池的数据
    /// </summary>
    /// <param name="id"></param>
    private void showLabelData(int id)
    {
        selectLabelId = id;
        bonusesNum.text = ""+PlayerDataManager.Manage.Main.AwardPool.pool;

        // 展示当前dataId对应的数据
        FBonusData data = DataManage.Manage.getTable<FBonusData>().getData(id);

        // 展示奖品
        for (int i = 0; i < awardArr.Length; i++) awardArr[i].showData(data.itemsArr[i, 1], data.itemsArr[i, 2]);
        // Under 5 kills no tier is unlocked. Progress is shown as kills out of 5 (3 kills gives
        // 3/5), and only the fish guide button is offered.
        if (PlayerDataManager.Manage.Main.AwardPool.killTimes < 5)
        {
            lower.SetActive(false);
            // 未达到解锁条件
            advance1.gameObject.SetActive(true);
            advance2.gameObject.SetActive(false);
            available.gameObject.SetActive(true);
            bwPrizeDraw.gameObject.SetActive(false);
            seeFishBooxButton.gameObject.SetActive(true);
            setAvailableTitle(id);
            setBonusesPercent(PlayerDataManager.Manage.Main.AwardPool.killTimes, 5);
        }
        else
        {
            // Once tiers are unlocked, tiers below the reachable one show the lower panel instead
            // of the tips box.
            if (id < availableBonusId)
            {
                // 超出可领取奖池
                lower.SetActive(true);
                available.gameObject.SetActive(false);
            }
            else
            {
                advance1.gameObject.SetActive(false);
                advance2.gameObject.SetActive(true);
                lower.SetActive(false);
                available.gameObject.SetActive(true);
                // The claim button appears only on the reachable tier; higher tiers offer the fish
                // guide instead.
                bool isCurrentBonusId = id == availableBonusId;
                bwPrizeDraw.gameObject.SetActive(isCurrentBonusId);
                seeFishBooxButton.gameObject.SetActive(!isCurrentBonusId);
                // On the reachable tier the tips point at the next tier. If the next row is
                // missing (null), the current tier's award is used as the target, while the title
                // still uses id + 1.
                if(id == availableBonusId)
                {
                    // 目前是可领取的奖池 仍然显示下一个奖池的tips
                    FBonusData fBonusData = DataManage.Manage.getTable<FBonusData>().getData(id + 1);
                    if (fBonusData == null) fBonusData = data;
                    setAvailableTitle(id + 1);
                    setBonusesPercent(PlayerDataManager.Manage.Main.AwardPool.pool, fBonusData.award);
                }
                else
                {
                    // A higher tier shows the pool's progress toward that tier's own award, e.g.
                    // pool 700 against award 2000 gives 700/2000.
                    setAvailableTitle(id);
                    setBonusesPercent(PlayerDataManager.Manage.Main.AwardPool.pool, data.award);
                }
            }
        }
    }

    /// <summary>
    /// 显示对应标签的tips标题
    /// </summary>
    /// <param name="id"></param>
    private void setAvailableTitle(int id)
    {
        //加载界面图集
        AssetsInfo assetsInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10010);
        int z = id;
        // Title sprites stop at 6, so tier 7 and above reuse Bonuses_title6; e.g. id 9 loads
        // Bonuses_title6.
        if (id >= 7) z = 6;
        string imageName = string.Format("Bonuses_title{0:D}", z);
        string source = "Windows/Bonuses/";
        availableTitle.sprite = ResourcesManage.Manage.loadAsset<Sprite>(source, assetsInfo.assetBundle, imageName);
    }

    private void setBonusesPercent(long hNum, int maxNum)
    {
        // Multiplying by 1f makes the division floating point, so 300 of 1000 gives 0.3 rather
        // than 0.
        bonusesPercent.size = (hNum * 1f) / maxNum;
        bonusesPercentText.text = string.Format("{0:D}/{1:D}", hNum, maxNum);
    }

    /// <summary>
    /// 加载奖金池界面
    /// </summary>
    public void showBonuses()
    {
        // The handler is added on each open and removed in btnCallBack_CloseBonus.
        PlayerDataManager.Manage.Main.UpdataAwardPool += updataAward;
        bonusesWindow.gameObject.SetActive(true);
        prizeDraw.gameObject.SetActive(false);
        // Below 5 kills tier 1 is forced, which matches the locked view in showLabelData.
        if (PlayerDataManager.Manage.Main.AwardPool.killTimes < 5)
        {
            availableBonusId = 1;
        }
        else
        {
            // Tiers are assumed to rise in award; the scan stops at the first one the pool can't
            // reach. If even tier 1 is out of reach, availableBonusId stays 0 and tier 1 is shown.
            availableBonusId = 0;
            for (int i = 0; i < labelToggle.Length; i++)
            {
                FBonusData fBonusData = DataManage.Manage.getTable<FBonusData>().getData(i + 1);
                if (PlayerDataManager.Manage.Main.AwardPool.pool >= fBonusData.award)
                {
                    availableBonusId = i + 1;
                }
                else break;
            }
        }
        for (int i = 0; i < labelToggle.Length; i++) labelToggle[i].isOn = false;
        // Every toggle is cleared first, so the chosen one changes to on and fires its listener.
        // Mathf.Max maps an availableBonusId of 0 to the first toggle.
        labelToggle[Mathf.Max(availableBonusId, 1) - 1].isOn = true;
        showLabelData(Mathf.Max(availableBonusId, 1));

        //播放声音
        SoundManager.Manage.playEffect(3);
        animationShow();
    }

    /// <summary>
    /// 关闭奖金池界面的按钮回调
    /// </summary>
    private void btnCallBack_CloseBonus()
    {
        PlayerDataManager.Manage.Main.UpdataAwardPool -= updataAward;
        animationClose();
    }

    /// <summary>
    /// 领取奖金按钮回调
    /// </summary>
    private void btnCallBack_PrizeDraw()
    {
        SoundManager.Manage.playEffect(3);
        // This checks the tier above the selected one. If the pool is below 30% of that tier's
        // award, the draw is requested at once. Otherwise tip 76 shows the tier's name and the
        // amount still missing: with award 1000 and pool 400, the threshold is 300, so the tip
        // shows 600. With no higher tier the draw is requested directly.
        FBonusData data = DataManage.Manage.getTable<FBonusData>().getData(selectLabelId + 1);
        if(data != null)
        {
            if (PlayerDataManager.Manage.Main.AwardPool.pool < data.award * 0.3f)
            {
                req_BonusesPrizeDraw(null);
            }
            else NotifyManage.Manage.notifyTips(76, null, new string[2] { data.name, "" + (data.award - PlayerDataManager.Manage.Main.AwardPool.pool) });
        }
        else req_BonusesPrizeDraw(null);
    }

    /// <summary>
    /// 查看功能
    /// </summary>
    private void btnCallBack_SeeFishBoox()
    {
        animationClose();
        // Closes this window and opens the fish guide, which shows GameData.ARENA_TMPL_ID once it
        // is created.
        WindowManage.Manage.createWindow<WFingerling>(WindowID.Fingerling, (WFingerling wFingerling) =>
        {
            wFingerling.showData(GameData.ARENA_TMPL_ID);
        }, null, true);
    }

    /// <summary>
    /// 向中心请求开奖 发送req
    /// </summary>
    private void req_BonusesPrizeDraw(CommonData data)
    {
        // The CommonData parameter lets this method serve as the redirect handler registered in
        // init; the claim button passes null.
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_BONUS, false);
    }

    /// <summary>
    /// 服务器返回开奖结果 接收resp 开奖 packet.Param为开奖卡牌的索引
    /// </summary>
    /// <param name="packet"></param>
    private void netCallBack_BonusesPrizeDraw(NetPacket packet)
    {
        // packet.Param becomes awardIndex, and -1 opens the panel in spectator mode.
        showPrizeDraw(packet.Param);
    }

    private void updataAward(short opconde, ShowAwardPool award)
    {
        // Redraws from PlayerDataManager's current pool rather than from the passed award.
        showLabelData(selectLabelId);
    }

    /// <summary>
    /// 初始化翻牌界面
    /// </summary>
    void initPrizeDraw()
    {
        prizeDraw = base.transform.FindChild("PrizeDraw");
        blackMask = prizeDraw.FindChild("blackMask");
        // There are six cards, found as children named card (0) to card (5). The draw code uses
        // the same indices for itemsArr rows 0 to 5.
        cardArray = new WBonusAwardCard[6];
        for (int i = 0; i < cardArray.Length; i++)
        {
            string name = string.Format("card ({0:D})", i);
            Transform item = prizeDraw.FindChild(name);
            cardArray[i] = item.gameObject.AddComponent<WBonusAwardCard>();
            // Each card reports its own index to cardCallBack when its back is clicked.
            cardArray[i].init(i, new CallBack.CallBack_Int(cardCallBack));
        }
        countDown = prizeDraw.FindChild("countDown").GetComponent<Text>();
        pdPrizeDraw = prizeDraw.FindChild("prizeDraw").GetComponent<Button>();
        pdPrizeDraw.onClick.AddListener(btnCallBack_PDPrizeDraw);
        pdPrizeDrawStart = prizeDraw.FindChild("prizeDraw/start").gameObject;
        pdPrizeDrawEnd = prizeDraw.FindChild("prizeDraw/end").gameObject;
    }

    /// <summary>
    /// 显示翻牌界面
    /// </summary>
    /// <param name="index">翻牌者的索引</param>
    private void showPrizeDraw(int index)
    {
        awardIndex = index;
        bonusesWindow.gameObject.SetActive(false);
        prizeDraw.gameObject.SetActive(true);
        // Sibling index 0 draws the mask first, under every card, until a card is picked.
        blackMask.SetSiblingIndex(0);
        // The cards show the selected tier's rows face up, so the player sees every prize before
        // the shuffle.
        FBonusData fBonusData = DataManage.Manage.getTable<FBonusData>().getData(selectLabelId);
        for (int i = 0; i < cardArray.Length; i++)
        {
            cardArray[i].showData(fBonusData.itemsArr[i, 1], fBonusData.itemsArr[i, 2]);
        }
        // Marking no countdown as running makes startCountDown launch a fresh coroutine.
        timeNum = -1;
        pdPrizeDraw.gameObject.SetActive(true);
        pdPrizeDrawStart.SetActive(true);
        pdPrizeDrawEnd.SetActive(false);
        startCountDown();
    }

    /// <summary>
    /// 翻牌界面倒计时的基本操作
    /// </summary>
    void startCountDown()
    {
        // If a countdown is already running (timeNum >= 0), only the count is reset, so a stage
        // change restarts it at 10 without adding a second timer. For example, with 4 seconds left
        // timeNum goes back to 10 and no new coroutine starts.
        int surplus = timeNum;
        timeNum = 10;
        countDown.text = timeNum + "";
        if (surplus < 0) StartCoroutine(doCountDown());
    }

    /// <summary>
    /// 翻牌界面倒计时的主逻辑
    /// </summary>
    System.Collections.IEnumerator doCountDown()
    {
        // The loop shows the value, decrements it, then waits a second. The label counts from 10
        // down to 1, and the loop ends about ten seconds after the last reset.
        while (timeNum > 0)
        {
            countDown.text = timeNum + "";
            timeNum--;
            yield return new UnityEngine.WaitForSeconds(1);
        }
        timeNum = -1;
        // On timeout, a participant who has not shuffled gets the shuffle and one who has shuffled
        // gets a random card. Anyone else, including a player who has already picked, closes the
        // window.
        if (awardIndex >= 0)
        {
            if (pdPrizeDraw.gameObject.activeSelf) btnCallBack_PDPrizeDraw();
            else cardCallBack(UnityEngine.Random.Range(0, cardArray.Length));
        }
        else btnCallBack_PDPrizeDraw();
    }

    /// <summary>
    /// 翻牌界面的开奖按钮
    /// </summary>
    void btnCallBack_PDPrizeDraw()
    {
        SoundManager.Manage.playEffect(3);
        //如果有参与抽奖 重置状态 开始旋转卡牌
        if (awardIndex >= 0)
        {
            for (int i = 0; i < cardArray.Length; i++)
            {
                // Each card is turned to -180 and tweened back to 0 over one second while it
                // switches to its back.
                cardArray[i].transform.localEulerAngles = new UnityEngine.Vector3(0, -180, 0);
                cardArray[i].transform.DOLocalRotate(UnityEngine.Vector3.zero, 1);
                cardArray[i].showBack();
            }
            // The shuffle starts once the one-second flip ends, and the countdown restarts to
            // limit the time left for picking.
            this.Invoke("cardArrayMove", 1);
            startCountDown();
            // Hiding the button is how doCountDown tells the shuffled stage apart from the start
            // stage.
            pdPrizeDraw.gameObject.SetActive(false);
        }
        // 如果旁观者点击关闭界面
        else
        {
            // Non-participants, and players who have already picked, report the end to the server
            // and hide the window directly.
            NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_BONUS_END, false);
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 卡牌的洗牌移动
    /// </summary>
    void cardArrayMove()
    {
        // Cards move in mirrored pairs, i and Length-1-i, which with six cards gives (0,5), (1,4)
        // and (2,3).
        for (int i = 0; i < cardArray.Length / 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                int index = j == 0 ? i : cardArray.Length - 1 - i;
                if (index < 0)
                {
                    break;
                }
                // Card backs stay disabled until their sequence is killed, so no pick can happen
                // mid-shuffle.
                cardArray[index].setButtonState(false);
                Transform cardTrans = cardArray[index].transform;
                Sequence sequence = DOTween.Sequence();
                // Each sequence lasts i*0.1 + 0.1 + (6-i)*0.1 + 14*0.1 + 0.1 = 2.2 s with six
                // cards, so all cards come to rest together. Later pairs reach the centre later
                // and wait less there.
                sequence.AppendInterval(i * 0.1f);
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.AppendInterval((cardArray.Length - i) * 0.1f);
                // Random.Range(-1, 2) with ints returns -1, 0 or 1, so each jump goes left, stays
                // at the centre or goes right by the given distance.
                sequence.Append(cardTrans.DOLocalMoveX(160 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(190 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(220 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(250 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(220 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(190 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(160 * UnityEngine.Random.Range(-1, 2), 0.1f));
                sequence.Append(cardTrans.DOLocalMoveX(0, 0.1f));
                // localX is read while the sequence is built, before any tween runs, so the last
                // step returns the card to its starting x.
                float localX = cardTrans.localPosition.x;
                sequence.Append(cardTrans.DOLocalMoveX(localX, 0.1f));
                // DOTween kills a sequence on completion by default, which re-enables the card.
                // index is declared per iteration, so each callback targets its own card.
                sequence.OnKill(() =>
                {
                    cardArray[index].setButtonState(true);
                });
            }
        }
    }

    /// <summary>
    /// 翻牌回调
    /// </summary>
    /// <param name="index">用户点击的卡牌索引</param>
    private void cardCallBack(int index)
    {
        SoundManager.Manage.playEffect(3);
        FBonusData fBonusData = DataManage.Manage.getTable<FBonusData>().getData(selectLabelId);
        // 用于存放已经展示的物品索引 防止重复
        List<int> pickIntArray = new List<int>();
        // The winning row is reserved first, so no other card can show it.
        pickIntArray.Add(awardIndex);
        //操作卡牌
        for (int i = 0; i < cardArray.Length; i++)
        {
            // 代表 展示的物品索引
            int t = -1;
            // 将图片归位
            cardArray[i].transform.localEulerAngles = new UnityEngine.Vector3(0, -180, 0);
            cardArray[i].transform.DOLocalRotate(UnityEngine.Vector3.zero, 1);
            // 如果点击是当前的卡牌
            if(i == index)
            {
                // 展示正确物品索引
                t = awardIndex;
                // 将黑色遮罩移至在此卡牌的下面
                blackMask.SetSiblingIndex(cardArray.Length);
                // Moving the mask and then the card to the same sibling index puts the picked card
                // just in front of the mask, while the other cards stay behind it.
                cardArray[i].transform.SetSiblingIndex(cardArray.Length);
            }
            // 点击的不是当前卡牌
            else
            {
                // 产生随机物品索引 防止重复
                while (t < 0)
                {
                    // Draws again until it gets a row not used yet. With six cards and six rows,
                    // the other five cards receive the remaining five rows in random order.
                    t = UnityEngine.Random.Range(0, cardArray.Length);
                    for (int j = 0; j < pickIntArray.Count; j++)
                    {
                        if (pickIntArray[j] == t)
                        {
                            t = -1;
                            break;
                        }
                    }
                }
                pickIntArray.Add(t);
            }
            // 翻牌操作协程
            StartCoroutine(startReversal(i, fBonusData, t, awardIndex));
        }
        //初始化参数
        awardIndex = -1;
        //参与抽奖者 初始化抽奖按钮
        pdPrizeDraw.gameObject.SetActive(true);
        // The button switches to its end state. awardIndex is now -1, so the next press or timeout
        // closes the window.
        pdPrizeDrawStart.SetActive(false);
        pdPrizeDrawEnd.SetActive(true);
        //旁观者 初始化倒计时
        startCountDown();
    }

    /// <summary>
    /// 翻牌的操作
    /// </summary>
    /// <param name="i">当前卡牌索引</param>
    /// <param name="bd">物品数据表</param>
    /// <param name="dataIndex">展示物品的索引</param>
    /// <param name="aIndex">旁观者参数 用于判定是否高亮卡牌</param>
    System.Collections.IEnumerator startReversal(int i, FBonusData bd, int dataIndex, int aIndex)
    {
        yield return new UnityEngine.WaitForSeconds(0.3f);
        // Only the card whose row equals aIndex is highlighted. The winning row is passed in
        // because awardIndex is reset before this coroutine resumes.
        cardArray[i].showData(bd.itemsArr[dataIndex, 1], bd.itemsArr[dataIndex, 2], dataIndex == aIndex);
    }
}

/// <summary>
/// 奖金池界面物品组件
/// </summary>
public class WBonusAwardItem : UnityEngine.MonoBehaviour
{
    private Image _itemIcon = null;
    private Text _itemNum = null;
    private Text _itemName = null;

    public void init()
    {
        _itemIcon = base.transform.FindChild("icon").GetComponent<Image>();
        _itemNum = base.transform.FindChild("Text").GetComponent<Text>();
        _itemName = base.transform.FindChild("title/Text").GetComponent<Text>();
    }

    public void showData(int itemId, int itemNum)
    {
        FItemData fItemData = DataManage.Manage.getTable<FItemData>().getData(itemId);
        // Item 9204 shows its count scaled by 0.02 with the 元 suffix, so 50 becomes 1元. Other
        // items show the plain count, which the name line puts in front of the item name.
        if(itemId == 9204)
        {
            _itemNum.text = (float)(itemNum * 0.02) + "元";
            _itemName.text = (float)(itemNum * 0.02) + "元" + fItemData.name;
        }
        else
        {
            _itemNum.text = itemNum + "";
            _itemName.text = string.Format("{0:D}{1:s}", itemNum, fItemData.name);
        }
        _itemIcon.sprite = GameTools.loadItemRes(itemId);
    }
}

/// <summary>
/// 奖金池开奖界面卡牌组件
/// </summary>
public class WBonusAwardCard : UnityEngine.MonoBehaviour
{
    private Button back = null;
    private Transform front = null;
    private Image iconImage = null;
    private Text numText = null;
    private GameObject highlight = null;

    /// <summary>
    /// 初始化翻牌界面卡牌组件
    /// </summary>
    /// <param name="index">卡牌组件数组的下标</param>
    /// <param name="callBack">卡牌组件的翻牌回调</param>
    public void init(int index, CallBack.CallBack_Int callBack)
    {
        back = this.transform.FindChild("back").GetComponent<Button>();
        // index is captured per card, so one shared callback can tell which card was clicked.
        back.onClick.AddListener(() =>
        {
            callBack(index);
        });
        front = this.transform.FindChild("front");
        iconImage = front.FindChild("icon").GetComponent<Image>();
        numText = front.FindChild("num").GetComponent<Text>();
        highlight = front.FindChild("highlight").gameObject;
    }

    /// <summary>
    /// 展示翻牌界面卡牌数据
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="num"></param>
    /// <param name="showHig">旁观者参数</param>
    public void showData(int itemId, int num, bool showHig = false)
    {
        // Showing the front hides the clickable back, so a revealed card cannot be picked again
        // until showBack.
        back.gameObject.SetActive(false);
        front.gameObject.SetActive(true);
        iconImage.sprite = GameTools.loadItemRes(itemId);
        if(itemId == 9204)
        {
            numText.text = (num * 0.02f) + "元";
        }
        else
        {
            numText.text = num + "";
        }
        highlight.SetActive(showHig);
    }

    /// <summary>
    /// 将组件的卡牌背面展示
    /// </summary>
    public void showBack()
    {
        back.gameObject.SetActive(true);
        front.gameObject.SetActive(false);
    }

    /// <summary>
    /// 用于阻止卡牌滚动时的点击
    /// </summary>
    /// <param name="tof"></param>
    public void setButtonState(bool tof)
    {
        // Only the back button is switched; the front has no button.
        back.interactable = tof;
    }
}
