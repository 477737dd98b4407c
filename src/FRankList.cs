/*
 * Shows the arena group's live ranking. Each child of list gets an FRankListItem, and
 * FISH_GET_GROUP_RANK replies fill the rows, the player's rank out of groupActorNum and a
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using show = com.galvolor.plat.model.show;

public class FRankList : MonoBehaviour
{
    private Text totalRank = null;
    private FRankListItem[] rankList;
    private Text timeText = null;
    private long residualTime = -1;
    private float lastUpdatTime = 0;
    // Use this for initialization
    void Start()
    {
        totalRank = transform.FindChild("totalRank").GetComponent<Text>();
        totalRank.text = string.Format("1/{0:D}", FishWorld.CurrentArena.groupActorNum);
        Transform list = transform.FindChild("list");
        // The row count comes from the list's children; rows beyond the reply's player count are
        // hidden by showData.
        rankList = new FRankListItem[list.childCount];
        for (int i = 0; i < rankList.Length; i++)
        {
            GameObject listItem = list.GetChild(i).gameObject;
            rankList[i] = listItem.AddComponent<FRankListItem>();
            rankList[i].init();
        }
        timeText = transform.FindChild("timeText").GetComponent<Text>();
        NetTool.Net.addMessageListener(MesOpcode.FISH_GET_GROUP_RANK, netCallBack_GetGroupRank);
    }

    void Update()
    {
        // Counts down locally from the server's remainSecond using real time, so time scale does
        // not affect it. It stops at zero, and each reply resets it. Example: 125 ticks to 124 and
        // shows 2:4, with seconds not zero-padded.
        if (residualTime > 0 && (Time.realtimeSinceStartup - lastUpdatTime) >= 1)
        {
            residualTime -= 1;
            timeText.text = (residualTime / 60) + ":" + ((residualTime % 60));
            lastUpdatTime = Time.realtimeSinceStartup;
        }
    }

    public void showData(show.ShowGroupRank sgr)
    {
        totalRank.text = string.Format("{0:D}/{1:D}", sgr.curRank, FishWorld.CurrentArena.groupActorNum);
        for (int i = 0; i < rankList.Length; i++)
        {
            rankList[i].showData(i < sgr.player.Count ? sgr.player[i] : null, i);
        }
        residualTime = sgr.remainSecond;
    }

    public void reset()
    {
        for (int i = 0; i < rankList.Length; i++)
        {
            rankList[i].reset();
        }
    }

    void netCallBack_GetGroupRank(NetPacket packet)
    {
        var sgr = packet.getBody<show.ShowGroupRank>();
        showData(sgr);
    }
}
