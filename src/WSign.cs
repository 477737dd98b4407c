/*
 * Arena signup window that shows personal score and rank, a reward ranking list and the signup
 * button. init picks one of two layouts by the arena template type, builds one SignListItem row
 * per reward bracket from the arena's rankAward, and registers network listeners. Type 3 drops the
 * champion panel and the weekly score. show requests the arena info, and the reply is handled by
 * netCallBack_getBigAewnaInfo, which fills the shared Text and GameObject fields through showData.
 * A signup reply closes this window and opens the countdown window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using ProtoBuf;
using com.hawk.model;
using com.galvolor.plat.model.show;

public class WSign : GameWindow
{
    /// <summary>
    /// 排名展示的Content
    /// </summary>
    private RectTransform content;

    /// <summary>
    /// 云图片
    /// </summary>
    private Image yunTu;

    public override void init()
    {
        Button btnClose = transform.FindChild("bg/close").GetComponent<Button>();
        btnClose.onClick.AddListener(btnCallBack_Close);

        // openTime is comma-separated, and only its first two parts are shown, joined by a space.
        string[] openTimes = FishWorld.CurrentArena.openTime.Split(',');
        Text openTime = transform.FindChild("bg/opennTime/Text").GetComponent<Text>();
        if (openTimes.Length == 1)
        {
            openTime.text = openTimes[0];
        }
        else
        {
            openTime.text = openTimes[0] + " " + openTimes[1];
        }
        Image refresh1 = transform.FindChild("bg/bottom1/signUp/replay/Image").GetComponent<Image>();
        Image refresh2 = transform.FindChild("bg/bottom2/signUp/replay/Image").GetComponent<Image>();

        // The layout follows the template's type, while Start and showData separately test the
        // current arena's type, id and arenaId.
        FArenaData farena = DataManage.Manage.getTable<FArenaData>().getData(GameData.ARENA_TMPL_ID);
        Transform top = null;
        Transform bom = null;

        Transform middle = transform.FindChild("bg/middle");
        // The type 3 layout uses the second title, top and bottom panels and no champion panel.
        // The list is inset 10 on every side, and weekPoint, championName and championPoint are
        // not looked up.
        if (farena.type == 3)
        {
            transform.FindChild("bg/title/title1").gameObject.SetActive(false);
            transform.FindChild("bg/title/title2").gameObject.SetActive(true);
            transform.FindChild("bg/top1").gameObject.SetActive(false);
            top = transform.FindChild("bg/top2");
            transform.FindChild("bg/bottom1").gameObject.SetActive(false);
            bom = transform.FindChild("bg/bottom2");

            middle.FindChild("champion").gameObject.SetActive(false);
            RectTransform sr = middle.FindChild("list") as RectTransform;
            sr.offsetMax = new Vector2(-10, -10);
            sr.offsetMin = new Vector2(10, 10);

            refresh1.sprite = GameTools.loadItemRes(1003);
            refresh2.sprite = GameTools.loadItemRes(1003);
        }
        else
        {
            transform.FindChild("bg/title/title1").gameObject.SetActive(true);
            transform.FindChild("bg/title/title2").gameObject.SetActive(false);
            transform.FindChild("bg/top2").gameObject.SetActive(false);
            top = transform.FindChild("bg/top1");
            // Only this layout looks up weekPoint and the champion texts, which showData writes
            // when arenaId is 1004.
            weekPoint = top.FindChild("zjf/Text").GetComponent<Text>();
            transform.FindChild("bg/bottom2").gameObject.SetActive(false);
            bom = transform.FindChild("bg/bottom1");


            middle.FindChild("champion").gameObject.SetActive(true);
            yunTu = middle.FindChild("champion/Image").GetComponent<Image>();
            yunTu.gameObject.SetActive(false);

            RectTransform sr = middle.FindChild("list") as RectTransform;
            sr.offsetMax = new Vector2(-10, -10);
            // The left inset of 205 leaves room for the champion panel.
            sr.offsetMin = new Vector2(205, 10);
            championName = middle.FindChild("champion/player/name/Text").GetComponent<Text>();
            championPoint = middle.FindChild("champion/player/jf/Text").GetComponent<Text>();

            refresh1.sprite = GameTools.loadItemRes(1002);
            refresh2.sprite = GameTools.loadItemRes(1002);
        }
        refresh1.SetNativeSize();
        refresh2.SetNativeSize();

        top.gameObject.SetActive(true);
        bom.gameObject.SetActive(true);
        // 获取状态
        point = top.FindChild("jf/Text").GetComponent<Text>();
        ranking = top.FindChild("pm/Text").GetComponent<Text>();

        //报名按钮
        signUp = bom.FindChild("signUp").gameObject;
        Button btnSignUp = signUp.GetComponent<Button>();
        btnSignUp.onClick.AddListener(btnCallBack_signUp);
        first = signUp.transform.FindChild("first").gameObject;
        replay = signUp.transform.FindChild("replay").gameObject;
        replayMoney = replay.transform.FindChild("realMoney").GetComponent<Text>();
        replayAdd = replay.transform.FindChild("battleAdd").GetComponent<Text>();
        replay.SetActive(false);
        playing = bom.FindChild("playing").gameObject;


        //帮助按钮
        Button btnHelp = bom.FindChild("help").GetComponent<Button>();
        btnHelp.onClick.AddListener(btnCallBack_help);


        rankTime = middle.FindChild("list/rankTime").GetComponent<Text>();

        #region 排行榜
        content = middle.FindChild("list/Scroll View/Viewport/Content") as RectTransform;
        // 获取预制
        GameObject item = content.GetChild(0).gameObject;
        // The first child of the content is the row template. The component is added before the
        // loop, so clones made from it carry SignListItem too.
        item.AddComponent<SignListItem>();
        AssetsInfo awardInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10004);
        //奖励内容
        string[] awards = FishWorld.CurrentArena.rankAward.Split(',');
        // The loop covers the larger of the bracket count and the existing rows: missing rows are
        // cloned and surplus rows are hidden. With 5 brackets and 3 rows, rows 0 to 2 are reused
        // and rows 3 and 4 are cloned. With 2 brackets, rows 2 onward are hidden.
        int count = Mathf.Max(awards.Length, content.childCount);
        for (int i = 0; i < count; i++)
        {
            SignListItem ins = null;
            if (i < awards.Length)
            {
                GameObject go = null;
                if(i < content.childCount)
                {
                    go = content.GetChild(i).gameObject;
                }
                else
                {
                    go = GameObject.Instantiate(item);
                }
                ins = go.GetComponent<SignListItem>();
                go.transform.SetParent(content, false);
                // Each row receives the previous bracket as its lower bound. The first row gets an
                // empty string, which init never parses for indexes under 3.
                ins.init(i, i > 0 ? awards[i - 1] : "", awards[i], awardInfo.assetPath);
            }
            else
            {
                content.GetChild(i).gameObject.SetActive(false) ;
            }
            
        }

        // 设置滑动范围
        Vector2 scrollOffsetMax = content.sizeDelta;
        // The content width is 200 per bracket, so the scroll range matches the number of rows.
        scrollOffsetMax.x = 200 * awards.Length;
        content.sizeDelta = scrollOffsetMax;
        #endregion


        // 增加 协议监听
        NetTool.Net.addMessageListener(MesOpcode.FISH_GETI_BIG_AEWNA_INFO, netCallBack_getBigAewnaInfo);

        // 增加 协议监听
        NetTool.Net.additionalMessageListener(MesOpcode.FISH_SIGN_UP, netCallBack_SignUp);
    }

    void Start()
    {
        // Only type 2 arenas load the remote image into yunTu, which is looked up only in the
        // non-type-3 layout.
        if (FishWorld.CurrentArena.type == 2)
        {
            StartCoroutine(loadImage());
        }
    }

    /// <summary>
    /// 每日赛显示图片
    /// </summary>
    /// <returns></returns>
    IEnumerator loadImage()
    {
        if (FishWorld.CurrentArena.type == 2)
        {
            // There is a short wait before the URL is built. The callback shows yunTu once the
            // texture arrives.
            yield return new WaitForSeconds(0.1f);

            string path = string.Format("http://{0:s}DSPhone{1:s}.png", ChannelConfig.Manage.getConfig("ResPath"), ChannelConfig.Manage.getConfig("DSPhone"));
            yield return FileCacheManage.Manage.loadFile(path, 1, delegate (WWW www)
            {
                Texture2D txd = www.texture;
                Sprite spr = Sprite.Create(txd, new Rect(0, 0, txd.width, txd.height), new Vector2(0.5f, 0.5f));
                yunTu.sprite = spr;
                yunTu.gameObject.SetActive(true);
            });
        }
    }

    /// <summary>
    /// 展示大赛信息
    /// </summary>
    public void show()
    {
        // The opening animation plays only after a first reply has arrived. Before that, the reply
        // handler brings the window up through toTopShow.
        if(isInit) animationShow();
        // The list scrolls back to its start every time the window is shown.
        content.anchoredPosition = Vector2.zero;
        // 请求 大赛信息 协议
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_GETI_BIG_AEWNA_INFO);
    }

    /// <summary>
    /// 展示数据
    /// </summary>
    /// <param name="bai">数据</param>
    protected virtual void showData(ShowBigArenaInfo bai)
    {
        point.text = (bai.todayScore + "");
        // A rank of zero or below means the player is not on the board, so placeholder text is
        // shown.
        if (bai.todayRank <= 0)
        {
            ranking.text = "暂未入榜";
        }
        else
        {
            ranking.text = (bai.todayRank + "");
        }

        // Week score and champion are written only for arena 1004; for other arenas these labels
        // are left untouched.
        if (bai.arenaId == 1004)
        {
            weekPoint.text = (bai.weekScore + "");
            if (bai.weekBestPlayer.name == "")
            {
                championName.text = "暂无";
                championPoint.text = "";
            }
            else
            {
                championName.text = bai.weekBestPlayer.name;
                championPoint.text = (bai.weekBestPlayer.score + "");
            }
        }
        // rankTime is milliseconds since 1970, and only the month and day are shown.
        DateTime mDate = TimeTool.MillisecondsToDateTime_1970(bai.rankTime);
        rankTime.text = string.Format("{0:D}月{1:D}日排行",mDate.Month,mDate.Day);

        // Rewards are read in reverse: row i takes entry childCount-1-i, so with 4 rows, row 0
        // gets the last entry and row 3 the first. weekRankAward needs at least as many entries as
        // there are rows. Rows beyond the received ranks get null and show the placeholder.
        string[] ss = bai.weekRankAward.Split(',');
        for (int i = 0; i < content.childCount; i++)
        {
            SignListItem sli = content.GetChild(i).GetComponent<SignListItem>();
            sli.setData(i < bai.ranks.Count ? bai.ranks[i] : null , ss[content.childCount - 1 - i]);
        }

        // The player's signed flag decides which one of playing and signUp is active.
        playing.SetActive(PlayerDataManager.Manage.Main.Fish.isSigned);
        signUp.SetActive(!PlayerDataManager.Manage.Main.Fish.isSigned);
        if (signUp.activeSelf)
        {
            // With no plays today the first-time notice is shown; otherwise the replay cost and
            // the battle bonus percentage are shown.
            if (PlayerDataManager.Manage.Main.Fish.todayTimes <= 0)
            {
                first.SetActive(true);
                replay.SetActive(false);
            }
            else
            {
                first.SetActive(false);
                replay.SetActive(true);
                if (FishWorld.CurrentArena.id == 1005)
                {
                    // For arena 1005 the cost is divided by 10000 before the unit suffix is added.
                    replayMoney.text = (bai.replayRealMoney / 10000) + "万";
                }
                else
                {
                    replayMoney.text = (bai.replayRealMoney) + "";
                }
                replayAdd.text = ("再次挑战加成" + bai.replayAddBattlePercent + "%");
            }
        }
    }

    /// <summary>
    /// 报名按钮
    /// </summary>
    void btnCallBack_signUp()
    {
        //音效
        SoundManager.Manage.playEffect(3);
        //请求协议 报名大赛协议
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_SIGN_UP);
    }
    /// <summary>
    /// 帮助界面
    /// </summary>
    void btnCallBack_help()
    {
        WindowManage.Manage.createWindow<WArenaRule>(WindowID.ArenaRule, delegate (WArenaRule wArenaRule) { wArenaRule.showArenaRule(GameData.ARENA_TMPL_ID); });
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void btnCallBack_Close()
    {
        // FUIManage is told the sign window is no longer shown before the close animation starts.
        // netCallBack_SignUp goes through this same path.
        FUIManage.Manage.changeSignShowState(false);
        animationClose();
    }

    /// <summary>
    /// Stays false until the first arena info reply, and decides whether show animates or the reply
    /// handler calls toTopShow.
    /// </summary>
    private bool isInit = false;


    #region 服务器请求

    /// <summary>
    /// 大赛信息
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_getBigAewnaInfo(NetPacket packet)
    {
        if (!isInit) toTopShow(); // 保证 滚动条的初始位置正确
        ShowBigArenaInfo bai = packet.getBody<ShowBigArenaInfo>();
        showData(bai);
        isInit = true;
    }
    /// <summary>
    /// 报名大赛
    /// </summary>
    /// <param name="packet"></param>
    void netCallBack_SignUp(NetPacket packet)
    {
        // Replies that arrive while the window is inactive are ignored, so no countdown window
        // opens from here.
        if (gameObject.activeSelf)
        {
            // 关闭窗口
            btnCallBack_Close();
            // 打开报名成功界面
            WindowManage.Manage.createWindow<WCountDown>(WindowID.CountDown, delegate (WCountDown wCountDown) { wCountDown.show(); }, transform.parent);
        }
    }
    #endregion


    #region 积分
    /// <summary>
    /// 个人总积分
    /// </summary>
    Text point = null;
    /// <summary>
    /// 个人排名
    /// </summary>
    Text ranking = null;
    /// <summary>
    /// 周积分
    /// </summary>
    Text weekPoint = null;
    #endregion


    #region 报名状态
    /// <summary>
    /// 对局中
    /// </summary>
    GameObject playing = null;
    /// <summary>
    /// 未开始 （报名按钮）
    /// </summary>
    GameObject signUp = null;

    /// <summary>
    /// 显示首次报名
    /// </summary>
    GameObject first = null;
    /// <summary>
    /// 显示再次挑战花费
    /// </summary>
    GameObject replay = null;
    /// <summary>
    /// 再次挑战价格
    /// </summary>
    Text replayMoney = null;
    /// <summary>
    /// 再次挑战加成
    /// </summary>
    Text replayAdd = null;

    /// <summary>
    /// 排行时间
    /// </summary>
    Text rankTime = null;

    /// <summary>
    /// 冠军姓名
    /// </summary>
    Text championName = null;

    /// <summary>
    /// 冠军积分
    /// </summary>
    Text championPoint = null;
    #endregion
}
