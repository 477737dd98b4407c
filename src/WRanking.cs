/*
 * A ranking window with four tabs, each sending its ranking type. Picking a tab raises a shade,
 * then either requests that type's list or, if allRankList already holds it, lays out one
 * RankingItem row per entry. Replies arrive in netCallBack_Ranking, which replaces the cached list
 * for their type and redraws it. Rows reuse the children of the scroll content; the first child is
 * the template, and extra entries are cloned from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WRanking : GameWindow
{
    public override void init()
    {
        allRankList = new Dictionary<int,com.galvolor.plat.model.show.ShowRankPlayerList>();
        content = transform.FindChild("Panel/Scroll View/Viewport/Content") as RectTransform;
        // The first content child is the row template. It gets RankingItem here so clones carry it
        // too, and it stays hidden until a list fills it.
        item = content.GetChild(0).gameObject;
        item.AddComponent<RankingItem>();
        shade = transform.FindChild("Panel/Shade").gameObject;
        mainLv = transform.FindChild("Panel/Down/Lv").GetComponent<Text>();
        mainLv.text = "我的等级LV ： "+ PlayerDataManager.Manage.Main.Basic.lv;
        mainExp = transform.FindChild("Panel/Down/Exp").GetComponent<Text>();
        mainExp.text = "当前金币 ： "+ PlayerDataManager.Manage.Main.Basic.gameMoney;
        Button closeBtn = transform.FindChild("Panel/Closebtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_Close);

        g1 = transform.FindChild("Panel/Left/Tg1").GetComponent<Toggle>();
        g1.onValueChanged.AddListener((arg0) => {
            if (arg0)
            {
                onToggleValueChanged(5634);
            }
        });
        Toggle g2 = transform.FindChild("Panel/Left/Tg2").GetComponent<Toggle>();
        g2.onValueChanged.AddListener((arg0) => {
            if (arg0)
            {
                onToggleValueChanged(5633);
            }
        });
        Toggle g3 = transform.FindChild("Panel/Left/Tg3").GetComponent<Toggle>();
        g3.onValueChanged.AddListener((arg0) => {
            if (arg0)
            {
                onToggleValueChanged(5635);
            }
        });
        Toggle g4 = transform.FindChild("Panel/Left/Tg4").GetComponent<Toggle>();
        g4.onValueChanged.AddListener((arg0) =>
        {
            if (arg0)
            {
                onToggleValueChanged(5636);
            }
        });

        // Registered before the first tab is selected below, since that selection sends the
        // request this listener answers.
        NetTool.Net.addMessageListener(MesOpcode.GAME_RANKING, netCallBack_Ranking);

        g1.isOn = true;
        onToggleValueChanged(5634);

        Invoke("scrollManage",1f);
    }

    public void showRanking()
    {
        animationShow();
        // Setting g1 on raises its listener only if it was off, so the direct call makes sure type
        // 5634 is redrawn or requested either way. Lists already in allRankList are reused, not
        // fetched again.
        g1.isOn = true;
        onToggleValueChanged(5634);
        mainLv.text = "我的等级LV ： " + PlayerDataManager.Manage.Main.Basic.lv;
    }

    private void btnCallBack_Close()
    {
        animationClose();
    }

    private void onToggleValueChanged(int intNum)
    {
        SoundManager.Manage.playEffect(3);
        // The shade stays up while a request is outstanding and is lowered only after a cached
        // list has been laid out.
        shade.SetActive(true);
        item.SetActive(false);
        content.anchoredPosition = Vector2.zero;
        if (intNum == 5634)
        {
            mainExp.text = "当前金币 ： " + PlayerDataManager.Manage.Main.Basic.gameMoney;
        }
        else if (intNum == 5633)
        {
            mainExp.text = "当前经验 ： " + PlayerDataManager.Manage.Main.Basic.exp;
        }
        else
        {
            mainExp.text = "";
        }
        // Each uncached type sends a request, and choosing the tab again before the reply sends
        // another. Every reply redraws its own type, whichever tab is selected at that time.
        if (!allRankList.ContainsKey(intNum))
        {
            NetPacket packet = new NetPacket();
            packet.Opcode = MesOpcode.GAME_RANKING;
            packet.Param = (short)intNum;
            NetTool.Net.sendPacket(SocketConnectTypes.Hall, packet, true);
        }
        else
        {
            // Walks the larger of the entry count and the existing child count. For example, 12
            // entries with 20 rows fill rows 0-11 and hide 12-19, while 25 entries with 20 rows
            // fill all 20 and clone 5 more from the template.
            int maxCount = Mathf.Max(allRankList[intNum].rank.Count, content.childCount);
            for (int i = 0; i < maxCount; i++)
            {
                if (i < allRankList[intNum].rank.Count)
                {
                    GameObject go =null;
                    RankingItem ryi = null;
                    if (i < content.childCount)
                    {
                        go = content.GetChild(i).gameObject;
                    }
                    else
                    {
                        go = GameObject.Instantiate(item);
                    }
                    go.transform.SetParent(content, false);
                    ryi = go.GetComponent<RankingItem>();
                    ryi.ShowData(allRankList[intNum].rank[i], intNum, i);
                    go.SetActive(true);
                }
                else
                {
                    content.GetChild(i).gameObject.SetActive(false);
                }
            }
            shade.SetActive(false);
            Vector2 temp = content.sizeDelta;
            // Content height is 70 per entry, e.g. 50 entries make it 3500 tall.
            temp.y = 70 * allRankList[intNum].rank.Count;
            content.sizeDelta = temp;
        }
    }

    private void netCallBack_Ranking(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowRankPlayerList rankList = packet.getBody<com.galvolor.plat.model.show.ShowRankPlayerList>();
        // A reply is stored under the rankType in its body, not under the tab that asked, and
        // replaces any older list for that type.
        if (allRankList.ContainsKey(rankList.rankType))
        {
            allRankList[rankList.rankType] = rankList;
        }
        else
        {
            allRankList.Add(rankList.rankType, rankList);
        }
        onToggleValueChanged(rankList.rankType);
    }

    private RectTransform content = null;
    private GameObject item = null;
    private Dictionary<int, com.galvolor.plat.model.show.ShowRankPlayerList> allRankList = null;
    private GameObject shade = null;
    private Toggle g1 = null;
    private Text mainLv = null;
    private Text mainExp = null;
}
