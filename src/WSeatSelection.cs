/*
 * Seat-selection lobby window that splits an arena's rooms into regions of up to 50 and lists the
 * rooms of the selected region. init adds SSRegionItem and SSRoomItem to the first child of each
 * list, which serves both as the template for clones and as the first entry, and it loads the
 * badge and bar sprites. showData builds the region entries from the arena's rooms and opens
 * region 0. Clicking a region moves the disabled "selected" state to its button and refills the
 * room list through showRoomList. Both lists reuse existing children, clone more from the template
 * when needed, and hide any surplus.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using com.galvolor.plat.model.show;

/// <summary>
/// 选座大厅相关UI
/// </summary>
public class WSeatSelection : GameWindow
{
    private RectTransform regionContent = null;
    private RectTransform roomContent = null;
    private Sprite[] labelSA = null;
    private Sprite[] handle = null;
    private List<ShowRoom> roomList = null;
    private Button lastRegion = null;

    /// <summary>
    /// Rooms per region; it is also the divisor for region counts and the step for room offsets.
    /// </summary>
    const int RoomContentMaxNum = 50;
    public override void init()
    {
        Button closeBtn = transform.FindChild("bg/close").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_Close);

        AssetsInfo data = DataManage.Manage.getTable<AssetsInfo>().getData(10002);

        regionContent = transform.FindChild("bg/regionList/Viewport/Content") as RectTransform;
        GameObject itemTMPL = regionContent.GetChild(0).gameObject;
        itemTMPL.AddComponent<SSRegionItem>();


        roomContent = transform.FindChild("bg/roomList/Viewport/Content") as RectTransform;
        itemTMPL = roomContent.GetChild(0).gameObject;
        itemTMPL.AddComponent<SSRoomItem>();

        labelSA = new Sprite[3];
        labelSA[0] = ResourcesManage.Manage.loadAsset<Sprite>(
                    data.assetPath, data.assetBundle, "SS_State_1");
        labelSA[1] = ResourcesManage.Manage.loadAsset<Sprite>(
                    data.assetPath, data.assetBundle, "SS_State_2");
        labelSA[2] = ResourcesManage.Manage.loadAsset<Sprite>(
                    data.assetPath, data.assetBundle, "SS_State_3");

        handle = new Sprite[2];
        handle[0] = ResourcesManage.Manage.loadAsset<Sprite>(
                    data.assetPath, data.assetBundle, "SS_Sb_1");
        handle[1] = ResourcesManage.Manage.loadAsset<Sprite>(
                    data.assetPath, data.assetBundle, "SS_Sb_2");

        // scrollRectManger sets the room list's scroll movement to elastic one second after init
        // rather than immediately.
        Invoke("scrollRectManger", 1.0f);
    }

    void scrollRectManger()
    {
        ScrollRect rect = transform.FindChild("bg/roomList").GetComponent<ScrollRect>();
        rect.movementType = ScrollRect.MovementType.Elastic;
    }

    public void showData(ShowArena arena)
    {
        animationShow();
        roomList = arena.room;
        if (lastRegion != null) lastRegion.interactable = true;

        FArenaData _table = DataManage.Manage.getTable<FArenaData>().getData(arena.id);
        // The region count rounds up: 120 rooms give 3 regions, the last of which holds 20.
        int rpn = Mathf.CeilToInt(roomList.Count * 1.0f / RoomContentMaxNum);

        GameObject itemTMPL = regionContent.GetChild(0).gameObject;
        // Looping up to the larger of the needed and existing counts lets surplus children from an
        // earlier arena be hidden.
        int tot = Mathf.Max(rpn, regionContent.childCount);
        for (int i = 0; i < tot; i++)
        {
            if (i < rpn)
            {
                GameObject item = null;
                if (i < regionContent.childCount)
                {
                    item = regionContent.GetChild(i).gameObject;
                }
                else
                {
                    // Clones carry the SSRegionItem component that init added to the template.
                    item = GameObject.Instantiate(itemTMPL);
                }
                item.SetActive(true);
                item.transform.SetParent(regionContent, false);
            }
            else
            {
                regionContent.GetChild(i).gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < rpn; i++)
        {
            SSRegionItem rItem = regionContent.GetChild(i).GetComponent<SSRegionItem>();
            int sIdex = i * RoomContentMaxNum;
            int eIdex = Mathf.Min(sIdex + RoomContentMaxNum, roomList.Count);
            int playern = 0;
            for (int j = sIdex; j < eIdex; j++)
            {
                playern += roomList[j].playerNum;
            }
            // Fill is measured against a full region of 50 rooms with four seats each. For
            // example, 100 players gives 0.5 and so label[1]; a partial last region is still
            // divided by 200.
            float hpn = playern /(float)(4*RoomContentMaxNum);
            rItem.setData(i, _table.name, hpn, labelSA, ssriBtnCallBack);

            // Region 0 starts selected: its button is disabled and remembered so that a later
            // click can re-enable it.
            if (i == 0)
            {
                if (lastRegion != null) lastRegion.interactable = true;
                rItem.button.interactable = false;
                lastRegion = rItem.button;
            }
        }
        showRoomList(0);
    }

    void ssriBtnCallBack(int id, Button button)
    {
        SoundManager.Manage.playEffect(3);
        lastRegion.interactable = true;
        button.interactable = false;
        lastRegion = button;
        showRoomList(id);
    }

    /// <summary>
    /// 根据区域id显示房间号
    /// </summary>
    private void showRoomList(int id)
    {
        // The number of rooms left from this region's offset, capped at 50. For example, with 120
        // rooms, region 2 gets 20.
        int rpn = Mathf.Min(RoomContentMaxNum, roomList.Count - id * RoomContentMaxNum);

        GameObject itemTMPL = roomContent.GetChild(0).gameObject;
        int tot = Mathf.Max(rpn, roomContent.childCount);
        for (int i = 0; i < tot; i++)
        {
            if (i < rpn)
            {
                GameObject item = null;
                if (i < roomContent.childCount)
                {
                    item = roomContent.GetChild(i).gameObject;
                }
                else
                {
                    item = GameObject.Instantiate(itemTMPL);
                }
                item.transform.SetParent(roomContent, false);
                item.SetActive(true);
            }
            else
            {
                roomContent.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Scrolls the list back to its start for the new region.
        roomContent.localPosition = Vector3.zero;

        for (int i = 0; i < rpn; i++)
        {
            ShowRoom room = roomList[id * RoomContentMaxNum + i];
            SSRoomItem rItem = roomContent.GetChild(i).GetComponent<SSRoomItem>();
            // List numbers are one-based within each region.
            rItem.setData(i + 1, room.id, room.playerNum, handle);
        }

        // Two entries per row, rounded up: 21 rooms give 11 rows and a height of 880.
        int row = rpn / 2;
        if (rpn % 2 > 0)
        {
            row++;
        }
        Vector2 sizeDelta = roomContent.sizeDelta;
        sizeDelta.y = 80 * row;
        roomContent.sizeDelta = sizeDelta;
    }

    private void btnCallBack_Close()
    {
        animationClose();
    }
}
