/*
 * Runs the scratch-card window. On show it asks the server for a prize and scatters the prize
 * slots and the two left target slots at random spacing. The PRIZE reply fills them and marks the
 * slots whose fish matches a target. The Get button wipes both scratch layers, reveals the winning
 * markers, and after a second sends the claim. The GET reply then runs the callback passed to
 * gGLShow.
 */
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine;

public class WGuaGuaLe : GameWindow
{
    private List<UIEraserTexture> uiEraserList = null;
    private List<RectTransform> leftRmList = null;
    private List<Image> leftImage = null;
    private GGLItem[] gglItemArray = null;
    private Dictionary<int, Sprite> spriteDictionary = null;
    private GameObject alreadyBtn = null;
    private Action actionCallBack = null;

    private GameObject xiexie = null;
    private bool showXieXie = true;
    private GameObject tips = null;

    public override void init()
    {
        // One GGLItem is added per child of the right content area; that count limits how many
        // prize items a reply can show.
        Transform rm = transform.FindChild("Bg/Right/Content");
        gglItemArray = new GGLItem[rm.childCount];
        for (int i = 0; i < rm.childCount; i++)
        {
            GGLItem tmp = null;
            tmp = rm.GetChild(i).gameObject.AddComponent<GGLItem>();
            gglItemArray[i] = tmp;
        }

        uiEraserList = new List<UIEraserTexture>();
        uiEraserList.Add(transform.FindChild("Bg/Left/SmearLayer").gameObject.AddComponent<UIEraserTexture>());
        uiEraserList.Add(transform.FindChild("Bg/Right/SmearLayer").gameObject.AddComponent<UIEraserTexture>());

        leftRmList = new List<RectTransform>();
        leftImage = new List<Image>();
        Transform left = transform.FindChild("Bg/Left/Content");
        // The left side is assumed to have at least two slots, each with an Image as its first
        // child.
        for (int i = 0; i < 2; i++)
        {
            leftRmList.Add(left.GetChild(i).GetComponent<RectTransform>());
            leftImage.Add(leftRmList[i].GetChild(0).GetComponent<Image>());
        }

        Button btn = transform.FindChild("Bg/GetBtn").GetComponent<Button>();
        btn.onClick.AddListener(btnCallBack);

        Button close = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        close.onClick.AddListener(delegate ()
        {
            // Cancels any pending closeTips or sendMsg call so it cannot run after the window
            // closes.
            CancelInvoke();
            animationClose();
        });

        spriteDictionary = new Dictionary<int, Sprite>();
        // Fish sprites are keyed 1 to 31; a resourceId outside that range makes the dictionary
        // lookups in netCallBack_PRIZE throw.
        for (int i = 1; i <= 31; i++)
        {
            string name = string.Format("GGL_Fish_{0:D}", i);
            Sprite sp = ResourcesManage.Manage.loadAsset<Sprite>("Windows/GuaGuaLe/", "guaguale", name);
            spriteDictionary.Add(i, sp);
        }

        alreadyBtn = transform.FindChild("Bg/AlreadyBtn").gameObject;

        xiexie = transform.FindChild("Bg/Right/XieXie").gameObject;

        tips = transform.FindChild("Bg/Right/Tips").gameObject;

        NetTool.Net.addMessageListener(MesOpcode.SCRATCHTICKET_PRIZE, new MessageListener(netCallBack_PRIZE));
        NetTool.Net.addMessageListener(MesOpcode.SCRATCHTICKET_GET, new MessageListener(netCallBack_GET));
    }
    public void gGLShow(Action action)
    {
        animationShow();
        actionCallBack = action;
        reset();
    }
    private void reset()
    {
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.SCRATCHTICKET_PRIZE, false);
        // The right slots are kept at least 90 apart within ±130 × ±80, and the left slots at
        // least 40 apart within ±50 × ±50.
        Vector2[] right = getRandomPointOnSquare(gglItemArray.Length, 90f, 130f, 80f);
        Vector2[] left = getRandomPointOnSquare(leftRmList.Count, 40f, 50f, 50f);
        alreadyBtn.SetActive(false);
        xiexie.SetActive(false);
        // Loops over every right slot; the index checks keep the shorter left and eraser lists in
        // range.
        for (int i = 0; i < right.Length; i++)
        {
            if (i < left.Length)
            {
                leftRmList[i].GetComponent<RectTransform>().anchoredPosition = left[i];
                leftRmList[i].gameObject.SetActive(false);
            }
            if (i < uiEraserList.Count)
                uiEraserList[i].Reset();
            gglItemArray[i].GetComponent<RectTransform>().anchoredPosition = right[i];
            gglItemArray[i].gameObject.SetActive(false);
        }

        // The tips panel is shown once per device, guarded by a PlayerPrefs flag. It closes after
        // 10 s or on any mouse press in Update.
        if (PlayerPrefs.GetInt("GGLTips", 0) == 0)
        {
            PlayerPrefs.SetInt("GGLTips", 1);
            tips.SetActive(true);
            Invoke("closeTips", 10f);
        }
    }

    private void closeTips()
    {
        if (tips.activeSelf)
        {
            tips.SetActive(false);
        }
    }

    private void Update()
    {
        if (tips.activeSelf)
        {
            if (Input.GetMouseButtonDown(0))
            {
                tips.SetActive(false);
            }
        }
    }

    private void netCallBack_PRIZE(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowScratchCardAward show = packet.getBody<com.galvolor.plat.model.show.ShowScratchCardAward>();
        showXieXie = true;
        // Prize items fill right slots in order and must not outnumber them.
        for (int i = 0; i < show.allItem.Count; i++)
        {
            // The first two passes also set the left target slots: slot i shows awardResource[i],
            // or is hidden when there is no such entry.
            if (i < 2)
            {
                if (i < show.awardResource.Count)
                {
                    leftImage[i].sprite = spriteDictionary[show.awardResource[i]];
                    leftImage[i].SetNativeSize();
                    leftRmList[i].gameObject.SetActive(true);
                }
                else
                {
                    leftRmList[i].gameObject.SetActive(false);
                }
            }

            // An item wins if its resourceId appears in awardResource, and any win turns off the
            // thank-you message.
            bool isHave = false;
            for (int j = 0; j < show.awardResource.Count; j++)
            {
                if (show.allItem[i].resourceId == show.awardResource[j])
                {
                    isHave = true;
                    showXieXie = false;
                    break;
                }
            }
            gglItemArray[i].showData(show.allItem[i], spriteDictionary[show.allItem[i].resourceId], isHave);
            gglItemArray[i].gameObject.SetActive(true);
        }
    }

    private void netCallBack_GET(NetPacket packet)
    {
        actionCallBack();
    }

    private void btnCallBack()
    {
        for (int i = 0; i < uiEraserList.Count; i++)
        {
            uiEraserList[i].autosmear();
        }
        for (int i = 0; i < gglItemArray.Length; i++)
        {
            gglItemArray[i].setWinning();
        }

        // The thank-you message appears only when no item matched in the last prize reply.
        xiexie.SetActive(showXieXie);
        // The claim is sent one second later, after the auto-wipe of about half a second has had
        // time to run.
        Invoke("sendMsg", 1f);
    }
    private void sendMsg()
    {
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.SCRATCHTICKET_GET, false);
    }

    /// <summary>
    /// Draws random points in the box and rejects any within minDis of a kept point until num are
    /// kept. A num of 0 or 1 returns a single zero point.
    /// </summary>
    private Vector2[] getRandomPointOnSquare(int num, float minDis, float xRange, float yRange)
    {
        List<Vector2> vecList = new List<Vector2>();
        if (num > 1)
        {
            while (vecList.Count < num)
            {
                Vector2 vec = new Vector2(UnityEngine.Random.Range(-xRange, xRange), UnityEngine.Random.Range(-yRange, yRange));
                bool isAdd = true;
                for (int i = 0; i < vecList.Count; i++)
                {
                    float dis = Vector2.Distance(vec, vecList[i]);
                    if (dis < minDis)
                    {
                        isAdd = false;
                        break;
                    }
                }
                if (isAdd)
                {
                    vecList.Add(vec);
                }
            }
        }
        else
        {
            vecList.Add(Vector2.zero);
        }
        return vecList.ToArray();
    }
}
