/*
 * Spawns reward pickups that hop in place, fly to a target and then despawn. dropItem spreads the
 * list entries around the drop point, works out how many copies each entry gets, and calls
 * createItem for each copy. createItem gets a DropItem from the inherited createObject, which uses
 * onObjCreate to build one template per typeId and reuse it. Each DropItem runs its own tween and,
 * when it ends, asks the manager registered in Awake to destroy it by id.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using DG.Tweening;
using UnityEngine;


/// <summary>
/// 掉落物Object类 管理
/// </summary>
public class DropItemManage : GameObjectManage<DropItem>
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Manage is null before the component wakes and
    /// after it is destroyed.
    /// </summary>
    private static DropItemManage _Manage;
    public static DropItemManage Manage
    {
        get
        {
            return _Manage;
        }
    }
    protected override void Awake()
    {
        base.Awake();
        _Manage = this;
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        _Manage = null;
    }

    /// <summary>
    /// On the first request for a typeId, the loaded copy is parented here, gets a DropItem, is
    /// stored in prefabsDis and is itself returned. Later requests instantiate that stored copy.
    /// </summary>
    protected override DropItem onObjCreate(int typeId, int param)
    {
        DropItem di = null;
        if (prefabsDis.ContainsKey(typeId))
        {
            GameObject go = GameObject.Instantiate(prefabsDis[typeId]) as GameObject;
            di = go.GetComponent<DropItem>();
        }
        else
        {
            // Types 1003, 1006 and 1999 load their own asset. Every other type loads asset '0' and
            // has its icon sprite replaced, e.g. typeId 2005 loads '0'.
            int tmpId = 0;
            if (typeId == 1003 || typeId == 1006 || typeId == 1999)
            {
                tmpId = typeId;
            }
            GameObject tem = ResourcesManage.Manage.loadAsset<GameObject>("DropItem/", "dropitem", tmpId + "");
            tem = GameObject.Instantiate(tem) as GameObject;
            if (tmpId == 0)
            {
                SpriteRenderer sr = tem.transform.FindChild("icon").GetComponent<SpriteRenderer>();
                sr.sprite = GameTools.loadItemRes(typeId);
            }
            tem.transform.SetParent(this.transform, false);
            di = tem.AddComponent<DropItem>();
            prefabsDis.Add(typeId, tem);
        }
        di.typeId = typeId;
        di.transform.SetParent(this.transform, false);
        return di;
    }


    //用来创建在场景上唯一ID
    int currentID = 0;
    /// <summary>
    /// Counts 1, 2, ... up to 9999998 and then wraps back to 1.
    /// </summary>
    private int GetID
    {
        get
        {
            currentID++;
            if (currentID >= 9999999) currentID = 1;
            return currentID;
        }
    }

    /// <summary>
    /// The target is the main player's cannon while the heartbeat is on the game connection,
    /// otherwise Hall.BagPosition. Order 15 sorts these above the default 14.
    /// </summary>
    public void dropItem_MainPlayer(List<ShowItem> list, Vector3 sp)
    {
        Vector3 tp = Vector3.zero;
        if (NetTool.Net.HeartbeatLocation == SocketConnectTypes.Game)
        {
            tp = FUIManage.Manage.getCannonPostion(PlayerDataManager.Manage.Main.id);
        }
        else
        {
            tp = Hall.BagPosition;
        }
        dropItem(list, sp, tp, -1, PlayerDataManager.Manage.Main.id, 15);
    }

    public void dropItem(List<ShowItem> list, Vector3 sp, Vector3 tp, int parm = -1, int playId = 0, int order = 14)
    {
        // Both points are flattened to y = 0 before any path is built.
        sp.y = 0;
        tp.y = 0;
        Vector3[] point = new Vector3[3];
        point[0] = sp;
        point[1] = sp; point[2] = tp;
        // Gives one centre spot per list entry; that entry's copies are then spread around it.
        Vector3[] tPoint = Tools.getRandomPointOnCircle(sp, 0.4f, list.Count, 0.01f, false);
        for (int i = 0; i < list.Count; i++)
        {
            point[0] = tPoint[i];
            point[1] = sp;
            point[2] = tp;
            if (NetTool.Net.HeartbeatLocation == SocketConnectTypes.Hall)
            {
                if (list[i].tmplId == 1002 || list[i].tmplId == 1003)
                {
                    if (list[i].tmplId == 1002)
                    {
                        point[2] = Hall.GemBoxPosition;
                    }
                    else
                    {
                        point[2] = Hall.GoldBoxPosition;
                    }
                }
            }
            // Copy count: 1002 spawns num copies. 1003 and 1006 spawn one per 100 when parm is
            // negative (num 250 gives 3), otherwise a tier from parm (parm 10 gives 6, above 200
            // gives 20). Other types spawn num copies.
            int icount = 1;
            if (list[i].tmplId == 1002)
            {
                icount = (int)list[i].num;
            }
            else
            if (list[i].tmplId == 1003 || list[i].tmplId == 1006)
            {
                if (list[i].tmplId == 1003)
                {
                    // Another player's 1003 is rewritten to 1999 on the ShowItem itself, so the
                    // caller's list sees the change.
                    if (playId != 0 && playId != PlayerDataManager.Manage.Main.id)
                    {//不是自己的，改为金币箱
                        list[i].tmplId = 1999;
                    }
                }

                if (parm < 0)
                {
                    icount = Mathf.CeilToInt(list[i].num / 100f);
                }
                else
                {
                    if (parm <= 5)
                    {
                        icount = 3;
                    }
                    else if (parm <= 15)
                    {
                        icount = 6;
                    }
                    else if (parm <= 50)
                    {
                        icount = 9;
                    }
                    else if (parm <= 120)
                    {
                        icount = 12;
                    }
                    else if (parm <= 200)
                    {
                        icount = 15;
                    }
                    else
                    {
                        icount = 20;
                    }
                }

            }
            else
            {
                icount = (int)list[i].num;
            }
            // Keeps 1 to 20 copies: num 0 still spawns one, and num 5000 with parm -1 gives 50,
            // cut to 20.
            icount = Mathf.Clamp(icount, 1, 20);
            Vector3[] tPoint1 = Tools.getRandomPointOnCircle(point[0], icount >= 8 ? 0.8f : 0.4f, icount, 0.01f, false);
            for (int ti = 0; ti < icount; ti++)
            {
                // The point array is reused for every copy. Vector3 is a struct, so setMoveInfo
                // takes the values at call time. Each copy hops 0.2 along z, and its delay grows
                // by 0.1 per copy (0.5, 0.6, ...).
                point[0] = tPoint1[ti];
                point[1] = tPoint1[ti];
                point[1].z += 0.2f;
                createItem(playId, list[i].tmplId, point, 0.5f + ti * 0.1f, order);
            }
        }
    }
    /// <summary>
    /// The object is activated only after its path, order and 90 degree x rotation are set.
    /// </summary>
    void createItem(int pid, int tmplId, Vector3[] point, float delay, int order)
    {
        int id = GetID;
        DropItem item = createObject(tmplId, id);
        item.setMoveInfo(pid, point, delay);
        item.setOrder(order);
        item.transform.eulerAngles = new Vector3(90, 0, 0);
        item.gameObject.SetActive(true);
    }
}

public class DropItem : GameObjectItem
{
    public override int typeId
    {
        get
        {
            return _typeId;
        }
        set
        {
            _typeId = value;
        }
    }


    /// <summary>
    /// Only drops owned by the main player play the pickup sound in onKill.
    /// </summary>
    int playId = 0;

    SpriteRenderer spriteRenderer = null;
    /// <summary>
    /// Hops to point[1] and back twice (0.8 s), waits delay, then eases into point[2] over 0.5 s
    /// and calls onKill. For example, delay 0.6 gives 1.9 s in all.
    /// </summary>
    public void setMoveInfo(int pid, Vector3[] point, float delay)
    {
        transform.localPosition = point[0];
        playId = pid;
        var seq = DG.Tweening.DOTween.Sequence();

        seq.Append(transform.DOLocalMove(point[1], 0.2f));
        seq.Append(transform.DOLocalMove(point[0], 0.2f));
        seq.Append(transform.DOLocalMove(point[1], 0.2f));
        seq.Append(transform.DOLocalMove(point[0], 0.2f));
        if (delay > 0)
            seq.AppendInterval(delay);
        seq.Append(transform.DOLocalMove(point[2], 0.5f).SetEase(DG.Tweening.Ease.InQuad));
        seq.AppendCallback(onKill);
    }

    /// <summary>
    /// Only types 1003, 1006 and 1999 are re-sorted. The first child's renderer is looked up once
    /// and then cached.
    /// </summary>
    public void setOrder(int order)
    {
        if (typeId == 1003 || typeId == 1006 || typeId == 1999)
        {
            if (spriteRenderer == null)
            {
                spriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
            }
            spriteRenderer.sortingOrder = order;
        }
    }

    /// <summary>
    /// Sound 6 plays for the main player's 1002, 1003 and 1006 drops; 1999 is not in that list.
    /// </summary>
    private void onKill()
    {
        if (playId == PlayerDataManager.Manage.Main.id)
        {
            if (typeId == 1002 || typeId == 1003 || typeId == 1006)
            {
                SoundManager.Manage.playEffect(6);
            }
        }
        DropItemManage.Manage.destroyObject(id);
    }
}
