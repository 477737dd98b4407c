/*
 * Ranking window whose leaderboard is picked by three selections: a group toggle, a type toggle
 * and a today/yesterday button, which together index a table of rank type codes. Each change goes
 * through onToggleValueChanged. With no cached list for that rank type it asks the server for one;
 * otherwise it lays out the cached list. The server reply lands in netCallBack_Ranking, which
 * caches it by rank type and calls onToggleValueChanged again, so one method both requests and
 * renders. GmRankingItem renders one row, both for the pooled list rows and for the player's own
 * row.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

public class WGameRanking : GameWindow {

	private Toggle[] tgArray = null;

	/// <summary>
	/// Rank type codes indexed [hlagType, rakingType, dateType], 3 by 3 by 2; e.g. hlagType 1,
	/// rakingType 2, dateType 0 selects 6508.
	/// </summary>
	private int[,,] gameRankingArray = null;

	/// <summary>
	/// Lists received from the server, keyed by rank type; cleared each time the window is shown so
	/// data is fetched again.
	/// </summary>
	private Dictionary<int, ShowRankPlayerList> GameRankList = null;


	private RectTransform content = null;
    private GameObject item = null;
    private GmRankingItem oneselfGrk = null;

    private Button toDayBtn = null, ayerBtn = null;
    private GameObject oneselfGo = null;

    /// <summary>
    /// Current indices into gameRankingArray; the first two come from toggle object names and
    /// dateType is 0 or 1.
    /// </summary>
    private int hlagType=0,rakingType=0,dateType=0;

    /// <summary>
    /// Row view. Children are looked up on the first showData call and reused, and each call first
    /// hides the optional parts so a reused row keeps nothing from its previous player.
    /// </summary>
    public class GmRankingItem : MonoBehaviour {

        private Image topThreeIcon = null;
        private Text playerRanking = null;

        private Image rankingBg = null;

        private Image title = null;
        private Image vipIcon = null;
        private Text playerName = null;
        private Text score = null;
        private Image rewardIcon = null;
        private Text rewardNum = null;

        public void showData(ShowRankPlayer rankPlayer, int number) {

            if (topThreeIcon == null)  {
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

            topThreeIcon.gameObject.SetActive(false);
            playerRanking.gameObject.SetActive(false);
            vipIcon.gameObject.SetActive(false);
            rewardIcon.gameObject.SetActive(false);
            rewardNum.text = "";

            gameObject.SetActive(rankPlayer!=null);
            // Ranks 1 to 3 show a medal sprite on one background, e.g. rank 2 loads P_Top_2; every
            // other rank shows its number on another background, and rank 0 is shown as 999+.
            if (number > 0 && number < 4) {
                topThreeIcon.gameObject.SetActive(true);
                string str = string.Format("P_Top_{0:D}", number);
                topThreeIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", str);
				topThreeIcon.SetNativeSize();
                rankingBg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "P_RankingBg_0");
            } else {
                playerRanking.gameObject.SetActive(true);
                playerRanking.text = number==0?"999+":""+number;
                rankingBg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", "P_RankingBg_1");
            }

            // Title badge: rank 1, ranks 2 and 3, and ranks 4 to 10 each get their own sprite,
            // while 0 and ranks above 10 hide it.
            title.gameObject.SetActive(true);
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

            // The VIP badge appears only for a level above 0, e.g. level 3 loads P_VIP_3.
            if (rankPlayer.vipLv > 0)
            {
                string str = string.Format("P_VIP_{0:D}", rankPlayer.vipLv);
                vipIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", str);
                vipIcon.gameObject.SetActive(true);
            }


            // rankAward is read as item template ID, colon, count. For example, 9204:150 shows
            // that item's icon with x3元, using the same 0.02 scaling as AwardItem, while other
            // items show x and the count. Both parts must parse as integers.
            if (!string.IsNullOrEmpty(rankPlayer.rankAward)) {
                string[] str = rankPlayer.rankAward.Split(':');
                rewardIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", str[0]);
				rewardIcon.SetNativeSize();
                rewardIcon.gameObject.SetActive(true);
                int awardNum = int.Parse(str[1]);
				if (int.Parse(str[0]) == 9204)
				{
					rewardNum.text = "x" + (float)(awardNum * 0.02) + "元";
				}
				else {
					rewardNum.text = "x" + awardNum??"";
				}
            }


            playerName.text = rankPlayer.name;
            score.text = ""+rankPlayer.score;
        }

    }


	
    public override void init()
    {
        gameRankingArray = new int[,,] {
            {{6497,6498},{6505,6513},{6506,6514}},
            {{6499,6500},{6507,6515},{6508,6516}},
            {{6501,6502},{6509,6517},{6510,6518}}
        };

        GameRankList = new Dictionary<int, ShowRankPlayerList>();
        Transform toggleGroup = transform.FindChild("Bg/TgGroup");
		tgArray = new Toggle[3];

        Transform toggleGroup1 = toggleGroup.FindChild("TypeGroup");

        // Each group toggle and each type toggle parses its own GameObject name as the index to
        // store, so those names must be 0, 1 and 2 to stay inside gameRankingArray. Only the
        // switch to on is handled, so a toggle turning off sends no request.
        for (int i = 0; i < 3; i++)
        {
            Toggle tg = toggleGroup.GetChild(i).GetComponent<Toggle>();
            tgArray[i] = tg;
            tg.onValueChanged.AddListener((arg0) => {
                if (arg0)
                {
                    hlagType = int.Parse(tg.gameObject.name);
                    onToggleValueChanged();
                }
            });
            Toggle tg1 = toggleGroup1.GetChild(i).GetComponent<Toggle>();
            tg1.onValueChanged.AddListener((arg0) => {
                if (arg0)
                {
                    rakingType = int.Parse(tg1.gameObject.name);
                    onToggleValueChanged();
                }
            });
		}

        content = transform.FindChild("Bg/Center/Scroll View/Viewport/Content") as RectTransform;
        // The first child of the list content is the row template; it gets GmRankingItem here, and
        // rows cloned from it later carry it too.
        item = content.GetChild(0).gameObject;
        item.AddComponent<GmRankingItem>();

		ayerBtn = transform.FindChild ("Bg/Under/Btns/AyerBtn").GetComponent<Button> ();
		// The yesterday and today buttons swap visibility, one hiding as the other shows, and each
		// press switches dateType and reloads.
		ayerBtn.onClick.AddListener(()=> {
            dateType = 1;
            ayerBtn.gameObject.SetActive(false);
            toDayBtn.gameObject.SetActive(true);
            onToggleValueChanged();
        });

		toDayBtn = transform.FindChild("Bg/Under/Btns/ToDayBtn").GetComponent<Button>();
		toDayBtn.onClick.AddListener(()=>{
            dateType = 0;
            ayerBtn.gameObject.SetActive(true);
            toDayBtn.gameObject.SetActive(false);
            onToggleValueChanged ();
		});

		oneselfGo = transform.FindChild("Bg/Center/Oneself").gameObject;
        oneselfGrk = oneselfGo.AddComponent<GmRankingItem>();

        Button btn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        btn.onClick.AddListener(()=> {
            animationClose();
        });

        // Replies to the ranking request arrive here, whatever rank type they carry.
        NetTool.Net.addMessageListener(MesOpcode.GAME_RANKING, netCallBack_Ranking);
    }

    /// <summary>
    /// Setting the chosen toggle on is what loads data: its listener stores hlagType and calls
    /// onToggleValueChanged. Turning every toggle off first makes the listener fire even when the
    /// same group was already selected; rakingType keeps its earlier value.
    /// </summary>
    public void showGameRanking(int areaId) {
        GameRankList.Clear();
        dateType = 0;
        ayerBtn.gameObject.SetActive(true);
        toDayBtn.gameObject.SetActive(false);
        // An area ID other than 1002, 1003 or 1022 logs a message and leaves the window unshown.
        if (getTgIndex(areaId) == -1)
        {
            Debug.Log("参数错误");
            return;
        }

        for (int i = 0; i < tgArray.Length; i++) {
            tgArray[i].isOn = false;
        }
        tgArray[getTgIndex(areaId)].isOn = true;
        
        animationShow();
    }

    private int getTgIndex(int id)
    {
        switch (id) {
            case 1002:
                return 0;
            case 1003:
                return 1;
            case 1022:
                return 2;
            default:
                return -1;
        }
    }

    private void onToggleValueChanged()
    {
		SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
        // All rows are hidden first, so the list stays empty while a request is pending.
        for (int i = 0; i < content.childCount; i++) {
            content.GetChild(i).gameObject.SetActive(false);
        }
        int rankType = gameRankingArray[hlagType,rakingType,dateType];
        // With no cached list, the rank type is sent as the packet parameter. The reply re-enters
        // this method through netCallBack_Ranking and is looked up with the selections current at
        // that moment.
        if (!GameRankList.ContainsKey(rankType))
        {
            NetPacket packet = new NetPacket();
            packet.Opcode = MesOpcode.GAME_RANKING;
            packet.Param = (short)rankType;
            NetTool.Net.sendPacket(NetTool.Net.HeartbeatLocation,packet);
        }
        else
        {
            // Walks to the larger of the list length and the existing child count. Existing rows
            // are reused, missing ones are cloned from the template and parented with
            // worldPositionStays false, and rows beyond the data are hidden. Row i gets rank i +
            // 1, e.g. the third entry shows 3.
            int max = Mathf.Max(GameRankList[rankType].rank.Count, content.childCount);
            for (int i = 0; i < max; i++)
            {

                if (i < GameRankList[rankType].rank.Count)
                {
                    GameObject go = null;
                    GmRankingItem grk = null;
                    if (i < content.childCount)
                    {
                        go = content.GetChild(i).gameObject;
                    } else {
                        go = GameObject.Instantiate(item);
                    }
                    go.transform.SetParent(content, false);
                    grk = go.GetComponent<GmRankingItem>();
                    grk.showData(GameRankList[rankType].rank[i], i + 1);
                    go.SetActive(true);
                } else {
                    content.GetChild(i).gameObject.SetActive(false);
                }

            }
            
            // The player's own row uses oneselfRanking as its rank number, so a value of 0 shows
            // 999+.
            oneselfGrk.showData(GameRankList[rankType].oneselfRank, GameRankList[rankType].oneselfRank.oneselfRanking);
            oneselfGo.SetActive(true);

            // Content height is 76.8 per row, e.g. 50 rows give 3840, which sets the scroll range.
            Vector2 size = content.sizeDelta;
            size.y = 76.8f * GameRankList[rankType].rank.Count;
            content.sizeDelta = size;
        }
        
    }
    
    private void netCallBack_Ranking(NetPacket packet)
    {
        ShowRankPlayerList spl = packet.getBody<ShowRankPlayerList>();
        // A newer list for the same rank type replaces the cached one; Dictionary.Add alone would
        // throw on a duplicate key.
        if (GameRankList.ContainsKey(spl.rankType))
        {
            GameRankList.Remove(spl.rankType);
        }
        GameRankList.Add(spl.rankType, spl);

        onToggleValueChanged();
        
    }
} 
