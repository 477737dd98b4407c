/*
 * Shows a leaderboard window with two tabs, each keyed by a tmplId, and caches every list the
 * server returns. Opening the window or switching tab hides all rows, then either sends a
 * GAME_RANKING request when that tmplId is not cached, or fills the rows from the cache. The
 * network reply is stored under its rankType, replacing any older copy, and is passed back through
 * btnCallBack_Ranking so the cached list renders. DTRankingItem draws a single row, and the same
 * component draws the player's own row below the list.
 */
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using com.galvolor.plat.model.show;
using UnityEngine.UI;

public class WDTRanking : GameWindow
{
    private RectTransform content = null;
    private GameObject item = null;
    private Button toDayBtn = null;
    private Button ayerBtn = null;
    /// <summary>
    /// Cache of server lists keyed by rankType, which is the tmplId that was sent. An entry is only
    /// ever replaced, never dropped, so a tab fetched once is later shown from the cache.
    /// </summary>
    private Dictionary<int, ShowRankPlayerList> GameRankList = null;

    /// <summary>
    /// Player's own row, which sits outside the scrolling content and is filled from oneselfRank.
    /// </summary>
    private DTRankingItem oneselfRanking = null;

    /// <summary>
    /// thisWeek and lastWeek go out as the packet Param and also serve as cache keys, so both must
    /// fit in a short because of the cast in btnCallBack_Ranking.
    /// </summary>
    private int thisWeek = 6521;
    private int lastWeek = 6522;

    public override void init()
    {
        GameRankList = new Dictionary<int, ShowRankPlayerList>();

        content = transform.FindChild("Bg/Center/Scroll View/Viewport/Content") as RectTransform;
        // Child 0 is the row template. It gets DTRankingItem here, so every Instantiate copy
        // carries the component.
        item = content.GetChild(0).gameObject;
        item.AddComponent<DTRankingItem>();

        oneselfRanking = (transform.FindChild("Bg/Center/Oneself").gameObject.AddComponent<DTRankingItem>());

        ayerBtn = transform.FindChild("Bg/Under/Btns/AyerBtn").GetComponent<Button>();
        // Each tab button hides itself and shows the other, so only the button for the tab not on
        // screen is visible.
        ayerBtn.onClick.AddListener(delegate ()
        {
            ayerBtn.gameObject.SetActive(false);
            toDayBtn.gameObject.SetActive(true);
            btnCallBack_Ranking(lastWeek);
        });

        toDayBtn = transform.FindChild("Bg/Under/Btns/ToDayBtn").GetComponent<Button>();
        toDayBtn.onClick.AddListener(delegate ()
        {
            ayerBtn.gameObject.SetActive(true);
            toDayBtn.gameObject.SetActive(false);
            btnCallBack_Ranking(thisWeek);
        });

        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(delegate ()
        {
            base.animationClose();
        });

        // Replies to every GAME_RANKING request, from either tab, arrive in netCallBack_Ranking.
        NetTool.Net.addMessageListener(MesOpcode.GAME_RANKING, netCallBack_Ranking);
    }

    /// <summary>
    /// Always opens on the thisWeek tab, matching the button state set just before.
    /// </summary>
    public void showRanking()
    {
        ayerBtn.gameObject.SetActive(true);
        toDayBtn.gameObject.SetActive(false);
        base.animationShow();
        btnCallBack_Ranking(thisWeek);
    }

    /// <summary>
    /// Renders a list or requests it. It is also called from the network callback, so the button
    /// sound plays there too.
    /// </summary>
    public void btnCallBack_Ranking(int tmplId)
    {
        SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
        // Rows are hidden first, so while a request is pending the list shows empty instead of the
        // previous tab.
        for (int i = 0; i < content.childCount; i++)
        {
            content.GetChild(i).gameObject.SetActive(false);
        }
        // A cache miss ends here. Drawing resumes when netCallBack_Ranking stores the reply and
        // calls this method again.
        if (!GameRankList.ContainsKey(tmplId))
        {
            NetPacket packet = new NetPacket();
            packet.Opcode = MesOpcode.GAME_RANKING;
            packet.Param = (short)tmplId;
            NetTool.Net.sendPacket(NetTool.Net.HeartbeatLocation, packet, false, null);
            return;
        }

        // Looping to the larger count lets rows be reused, added or hidden. With 3 children and 5
        // entries, rows 0–2 are reused and 2 are instantiated. With 5 children and 3 entries, rows
        // 3 and 4 are hidden.
        int count = Mathf.Max(GameRankList[tmplId].rank.Count, content.childCount);
        for (int i = 0; i < count; i++)
        {
            if (i < GameRankList[tmplId].rank.Count)
            {
                GameObject itemTmp = null;
                if (i < content.childCount)
                {
                    itemTmp = content.GetChild(i).gameObject;
                }
                else
                {
                    itemTmp = Instantiate(item);
                }
                // SetParent with false keeps the template's local layout values instead of
                // preserving world position.
                itemTmp.transform.SetParent(content, false);
                DTRankingItem dtItem = itemTmp.GetComponent<DTRankingItem>();
                // The displayed rank is the list position plus one, so the first entry is shown as
                // 1.
                dtItem.showData(GameRankList[tmplId].rank[i], i + 1);
                itemTmp.SetActive(true);
            }
            else {
                content.GetChild(i).gameObject.SetActive(false);
            }
        }
        // The own row gets its rank number from oneselfRanking. A value of 0 makes DTRankingItem
        // show "999+".
        oneselfRanking.showData(GameRankList[tmplId].oneselfRank, GameRankList[tmplId].oneselfRank.oneselfRanking);

        oneselfRanking.gameObject.SetActive(true);
    }

    void netCallBack_Ranking(NetPacket packet)
    {
        ShowRankPlayerList Ranking = packet.getBody<ShowRankPlayerList>();
        // Removing before Add lets a fresh reply replace the cached one, because Add throws on a
        // duplicate key.
        if (GameRankList.ContainsKey(Ranking.rankType)) {
            GameRankList.Remove(Ranking.rankType);
        }
        GameRankList.Add(Ranking.rankType, Ranking);

        btnCallBack_Ranking(Ranking.rankType);
    }
}

public class DTRankingItem : MonoBehaviour {
    private Image topThreeIcon = null;
    private Text playerRanking = null;
    private Image rankingBg = null;
    private Image title = null;
    private Image vipIcon = null;
    private Text playerName = null;
    private Text score = null;
    private Image rewardIcon = null;
    private Text rewardNum = null;
    /// <summary>
    /// Fills one row. Child lookups run only on the first call, using topThreeIcon == null as the
    /// marker.
    /// </summary>
    public void showData(ShowRankPlayer rankPlayer,int number) {
        if (topThreeIcon == null)
        {
            topThreeIcon = transform.FindChild("Ranking/Image").GetComponent<Image>();
            playerRanking = transform.FindChild("Ranking/Text").GetComponent<Text>();
            rankingBg = transform.FindChild("Ranking").GetComponent<Image>();
            title = transform.FindChild("Title").GetComponent<Image>();
            vipIcon = transform.FindChild("Vip").GetComponent<Image>();
            playerName = transform.FindChild("Name").GetComponent<Text>();
            score = transform.FindChild("Score").GetComponent<Text>();
            rewardIcon = transform.FindChild("Reward/Image").GetComponent<Image>();
            rewardNum = transform.FindChild("Reward/Text").GetComponent<Text>();
        }


        // Icons, title and reward text are reset first, so a reused row keeps nothing from the
        // entry it showed before.
        topThreeIcon.gameObject.SetActive(false);
        playerRanking.gameObject.SetActive(false);
        vipIcon.gameObject.SetActive(false);
        rewardIcon.gameObject.SetActive(false);
        title.gameObject.SetActive(true);
        rewardNum.text = "";


        gameObject.SetActive(rankPlayer != null);

        // Numbers 1–3 use the sprites P_Top_1 to P_Top_3 and background 0. Any other number shows
        // as text with background 1, and 0 shows "999+".
        if (number > 0 && number < 4)
        {
            topThreeIcon.gameObject.SetActive(true);
            string res = string.Format("P_Top_{0:D}", number);
            topThreeIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", res);
            topThreeIcon.SetNativeSize();
            rankingBg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "P_RankingBg_0");
        }
        else {
            playerRanking.gameObject.SetActive(true);
            playerRanking.text = number == 0 ? "999+" : number.ToString();
            rankingBg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "P_RankingBg_1");
        }

        // The title sprite depends on the rank band: 1, then 2–3, then 4–10. Any other number,
        // including 0, hides the title.
        if (number == 1)
        {
            title.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "Title_9001");
        }
        else if (number == 2 || number == 3)
        {
            title.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "Title_9002");
        }
        else if (number > 3 && number < 11)
        {
            title.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "Title_9003");
        }
        else {
            title.gameObject.SetActive(false);
        }

        if (rankPlayer.vipLv > 0)
        {
            
            string res = string.Format("P_VIP_{0:D}", rankPlayer.vipLv);
            vipIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", res);
            vipIcon.gameObject.SetActive(true);
        }
        
        // rankAward has the form "a:b". Both parts must be integers, because int.Parse throws
        // otherwise. Part a is used both as the icon sprite name and as a numeric id.
        if (!string.IsNullOrEmpty(rankPlayer.rankAward))
        {
            string[] Angs = rankPlayer.rankAward.Split(':');
            rewardIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", Angs[0]);
            rewardIcon.SetNativeSize();
            rewardIcon.gameObject.SetActive(true);
            int num = int.Parse(Angs[1]);
            // For id 9204 the count is scaled by 0.02, so 500 shows as "x10元". Every other id
            // shows the raw count, as in "x500".
            if (int.Parse(Angs[0]) == 9204) {
                rewardNum.text = "x" + (float)(num * 0.02) + "元";
            } else
            {
                rewardNum.text = "x" + num;
            }
            
        }
        
        playerName.text = rankPlayer.name;
        score.text = rankPlayer.score + "";

    }
}
