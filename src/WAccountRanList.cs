/*
 * Shows the quick-match result. A negative packet Param selects the lose panel; otherwise the
 * winning panel lists the ranked players from the packet body and resizes the background to fit
 * them. In both cases a 10-second countdown ends by hiding the window and calling redirect
 * function 5120, the same action as the confirm or get button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WAccountRanList : GameWindow
{
    GameObject winning = null;
    GameObject lose = null;
    bool isLose = false;
    Text timeText = null;
    public override void init()
    {
        winning = transform.FindChild("bg/winning").gameObject;
        lose = transform.FindChild("bg/lose").gameObject;
    }

    public void showData(NetPacket packet)
    {
        toTopShow();
        // Only a negative Param counts as a loss; zero and above show the winning panel.
        isLose = packet.Param < 0;
        winning.SetActive(!isLose);
        lose.SetActive(isLose);
        if (isLose)
        {
            Button confirm = transform.FindChild("bg/lose/confirm").GetComponent<Button>();
            confirm.onClick.AddListener(btnCallBack_All);
            timeText = transform.FindChild("bg/lose/timeText").GetComponent<Text>();
        }
        else
        {
            com.galvolor.plat.model.show.ShowGameReport showGameReport = packet.getBody<com.galvolor.plat.model.show.ShowGameReport>(null);
            Text tips = transform.FindChild("bg/winning/tipsText").GetComponent<Text>();
            tips.text = string.Format("获得本次快速赛的第<color=#FFCD00FF>{0:D}</color>名", showGameReport.curRank);
            timeText = transform.FindChild("bg/winning/timeText").GetComponent<Text>();
            Transform list = transform.FindChild("bg/winning/list");
            WARanListItem[] wARanListItems = new WARanListItem[showGameReport.rankPlayer.Count];
            AssetsInfo resPath = DataManage.Manage.getTable<AssetsInfo>().getData(10009);
            // The list's first child is the row template and is used as row 0 itself; rows 1
            // onward are clones of it. The list must therefore have at least one child.
            GameObject itemSource = list.GetChild(0).gameObject;
            for (int i = 0; i < wARanListItems.Length; i++)
            {
                GameObject obj = itemSource;
                if (i > 0)
                {
                    obj = GameObject.Instantiate(itemSource) as GameObject;
                }
                obj.transform.SetParent(list, false);
                wARanListItems[i] = obj.GetComponent<WARanListItem>();
                if (wARanListItems[i] == null)
                {
                    wARanListItems[i] = obj.AddComponent<WARanListItem>();
                }
                // The local player's row uses "ARL_Bg_3"; other rows alternate "ARL_Bg_0" and
                // "ARL_Bg_1" by index parity.
                string bgName = "";
                if (PlayerDataManager.Manage.Main.id == showGameReport.rankPlayer[i].id)
                {
                    bgName = string.Format("ARL_Bg_{0:D}", 3);
                }
                else
                {
                    bgName = string.Format("ARL_Bg_{0:D}", i % 2);
                }
                wARanListItems[i].showData(showGameReport.rankPlayer[i], resPath.assetPath, bgName);
            }

            RectTransform bg = transform.FindChild("bg") as RectTransform;
            Vector2 sizeDelta = bg.sizeDelta;
            // Height grows 30 units per row on a base of 100: five rows give 250.
            sizeDelta.y = 100 + 30 * wARanListItems.Length;
            bg.sizeDelta = sizeDelta;

            Button get = transform.FindChild("bg/winning/get").GetComponent<Button>();
            get.onClick.AddListener(btnCallBack_All);
        }
        StartCoroutine(countDown(10));
    }

    void btnCallBack_All()
    {
        gameObject.SetActive(false);
        RedirFuncManage.Manage.callRedirFunction(5120, null);
    }
    /// <summary>
    /// time is decremented before it is shown, so countdown(10) displays 9 down to 0, one second
    /// apart, and closes after the tenth second.
    /// </summary>
    IEnumerator countDown(int time)
    {
        while (time > 0)
        {
            time--;
            if (isLose == true)
            {
                timeText.text = string.Format("（{0:D}秒后自动关闭）", time);
            }
            else
            {
                timeText.text = "" + time;
            }
            yield return new WaitForSeconds(1f);
        }
        btnCallBack_All();
    }
}
