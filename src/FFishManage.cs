/*
 * Keeps the fish objects of one arena under the GameObjectManage base class: it loads fish prefabs
 * into the base prefab table, builds fish from server monster messages with their road and
 * group-shape placement, and removes them when death messages or award results arrive. loadAllfish
 * has to be run as a coroutine first, because it subscribes to the fish network messages only
 * after the prefabs are loaded. Deaths go through setFishDie, netCallBack_FishDie, clearFish or
 * onObjDestroy, each of which calls callBackOnFishDie to fire and discard the one-shot listeners
 * kept per fish id. Parsed roads are cached per id in fishRoad. Search helpers pick targets from
 * the living fish by angle, distance, award rate, lock priority or raycast.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model.enums;
using com.hawk.model;

/// <summary>
/// 鱼群管理
/// </summary>
public class FFishManage : GameObjectManage<FFish>
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Manage is null before Awake runs and after the
    /// object is destroyed.
    /// </summary>
    private static FFishManage _Manage;
    public static FFishManage Manage
    {
        get { return _Manage; }
    }

    /// <summary>
    /// Parsed roads keyed by road id, filled on first use by getRoad and emptied in OnDestroy.
    /// </summary>
    private Dictionary<int, FRoad> fishRoad = null;
    /// <summary>
    /// Death listeners per fish id; callBackOnFishDie invokes an entry once and then removes it.
    /// </summary>
    private Dictionary<int, CallBack.CallBack_Int> onFishDie = null;
    /// <summary>
    /// Evaluated when the component is constructed, so FishWorld.CurrentArena must already be set
    /// by then; arena type 10 changes death handling and reward display and adds the move-check
    /// listener.
    /// </summary>
    private bool isDTArena = FishWorld.CurrentArena.type == 10;

    protected override void Awake()
    {
        base.Awake();
        _Manage = this;
        fishRoad = new Dictionary<int, FRoad>();
        onFishDie = new Dictionary<int, CallBack.CallBack_Int>();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        fishRoad.Clear();
        fishRoad = null;
        onFishDie.Clear();
        onFishDie = null;
        _Manage = null;
    }

    #region [virtual methods]
    /// <summary>
    /// No extra setup is needed, so this always reports success.
    /// </summary>
    public override bool init()
    {
        return true;
    }

    /// <summary>
    /// Walks resource ids 1 to 60, one per frame. Some ids are skipped and some load only for one
    /// arena id. Only after the "fishfish" bundle is released are the fish messages subscribed, so
    /// creation messages cannot arrive before the prefabs exist.
    /// </summary>
    public IEnumerator loadAllfish()
    {
        for (int i = 1; i <= 60; i++)
        {
            switch (i)
            {
                // These resource ids are never loaded here, so onObjCreate returns null for them
                // unless loadFish loaded them first.
                case 16:
                case 17:
                case 22:
                case 23:
                case 25:
                case 27:
                    break;
                case 31:
                    break;
                case 40:
                    //迎娶皇后
                    if (FishWorld.CurrentArena.id == 1002)
                    {
                        loadPrefabs(i);
                    }
                    break;
                case 41:
                    //迎娶皇后
                    if (FishWorld.CurrentArena.id == 1003)
                    {
                        loadPrefabs(i);
                        // Resource 41 brings its companion prefab 410 as well, the same pairing
                        // loadFish uses.
                        loadPrefabs(410);
                    }
                    break;
                case 42:
                case 46:
                    //皇家海战
                    if (FishWorld.CurrentArena.id == 1022)
                        loadPrefabs(i);
                    break;
                case 39:
                    //皇家海战
                    if (FishWorld.CurrentArena.id == 1023)
                        loadPrefabs(i);
                    break;
                default:
                    loadPrefabs(i);
                    break;
            }
            // Waiting a frame after each id spreads the loading cost over about 60 frames.
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForEndOfFrame();
        ResourcesManage.Manage.unloadAssetBundle("fishfish", false);
        yield return new WaitForEndOfFrame();
        NetTool.Net.addMessageListener(MesOpcode.FISH_CREATE_MONSTER, netCallBack_CreateMonster);
        NetTool.Net.addMessageListener(MesOpcode.FISH_FISH_TIDE, netCallBack_FishTide);
        NetTool.Net.addMessageListener(MesOpcode.FISH_FISH_DIE, netCallBack_FishDie);
        NetTool.Net.addMessageListener(MesOpcode.FISH_BOSS_STATE, netCallBack_BossState);
        NetTool.Net.addMessageListener(MesOpcode.LABA_GETAWARD, netCallBack_LaBaGetAward);
        // Only type-10 arenas listen for the server's list of fish that should still exist.
        if (isDTArena) NetTool.Net.addMessageListener(MesOpcode.FISH_CHECK_MONSTER_MOVE, netCallBack_CheckFish);
    }

    /// <summary>
    /// Null or empty ids are ignored; any other text goes to int.Parse, which throws on non-numeric
    /// input.
    /// </summary>
    private void loadFish(string fids)
    {
        if (string.IsNullOrEmpty(fids)) return;
        int fid = int.Parse(fids);
        loadFish(fid);
    }

    private void loadFish(int fid)
    {
        // The template's res field is the prefab id to load; an unknown template id loads nothing.
        FFishData data = DataManage.Manage.getTable<FFishData>().getData(fid);
        if (data != null)
        {
            loadPrefabs(data.res);
            if (data.res == 41) //娃娃鱼
            {
                loadPrefabs(410);
            }
        }
    }

    private void loadPrefabs(int resID)
    {
        // Each resource id is loaded at most once; the asset name is built from the id, so 41
        // becomes "Fish_41".
        if (!prefabsDis.ContainsKey(resID))
        {
            string prefabsName = string.Format("Fish_{0:D}", resID);
            GameObject goPre = ResourcesManage.Manage.loadAsset<GameObject>("Fish/Fish/", "fishfish", prefabsName);
            prefabsDis.Add(resID, goPre);
        }
    }
    #endregion

    //---
    #region [object manage methods]
    protected override FFish onObjCreate(int typeId, int param)
    {
        // typeId is a prefab resource id; an unloaded one logs and yields null, which createFish
        // checks for.
        if (!prefabsDis.ContainsKey(typeId))
        {
            Debug.Log("未加载的鱼" + typeId);
            return null;
        }
        GameObject goObj = this.prefabsDis[typeId];
        goObj = Instantiate(goObj);
        goObj.transform.SetParent(this.transform, false);
        // The FFish component is added at runtime, and typeId is assigned before init is called.
        FFish fish = goObj.AddComponent<FFish>();
        fish.typeId = typeId;
        fish.init();
        return fish;
    }

    protected override void onObjDestroy(FFish fishSpcr)
    {
        // Death listeners fire before the fish's tween is killed.
        callBackOnFishDie(fishSpcr.id);
        fishSpcr.killTween();
    }
    #endregion

    //------------------------
    #region [net callback methods]
    private void netCallBack_CreateMonster(NetPacket packet)
    {
        ShowMonsterGroup smg = packet.getBody<ShowMonsterGroup>();
        createGroupMonster(smg);
    }

    private void netCallBack_FishTide(NetPacket packet)
    {
        // Param 1 starts a fish tide: a notice window opens and every living fish has its time
        // scale raised to 1000.
        if (packet.Param == 1)
        {
            WindowManage.Manage.createWindow<WEventTips>(WindowID.EventTips, (eTips) =>
            {
                eTips.showFishTide();
            }, FUIManage.Manage.transform, true);
            foreach (FFish fish in getAllSurvival())
            {
                fish.setTimeScale(1000);
            }
        }
    }

    private void netCallBack_FishDie(NetPacket packet)
    {
        ShowActor sa = packet.getBody<ShowActor>();
        // Listeners fire first, then the object is removed by its id.
        callBackOnFishDie(sa.id);
        destroyObject(sa.id);
    }

    private void netCallBack_BossState(NetPacket packet)
    {
        CommonData cd = packet.getBody<CommonData>();
        if (packet.Param == 1)
        {
            // Maps the boss level in intNum to a template id: 2 gives 63, 3 gives 101, 4 gives
            // 143, and any other value gives 29.
            int resId = 29;
            if (cd.intNum == 2) resId = 63;
            else if (cd.intNum == 3) resId = 101;
            else if (cd.intNum == 4) resId = 143;
            FFishData fd = DataManage.Manage.getTable<FFishData>().getData(resId);
            WindowManage.Manage.createWindow<WEventTips>(WindowID.EventTips, (eTips) =>
            {
                //龙出海
                if (cd.intNum == 2) eTips.setOverCallBack(showBoss2);
                eTips.showData(fd.res, fd.awardRate);
            }, FUIManage.Manage.transform, true);
        }
        else
        {
            //龙出海
            if (cd.intNum == 2)
            {
                FMapManage.Manage.setAdditionalState(false);
            }
        }
    }
    //龙出海
    private void showBoss2(int resId)
    {
        // The notice passes a res id, and the fish is built from prefab resId * 10 (41 gives 410)
        // under the fixed id -1. It crosses from x -8 to 8 in 1.8 seconds, and OnKill removes id
        // -1 once the tween ends or is killed.
        FFish fish = createObject(resId * 10, -1, 0);
        fish.immuneControl = true;
        fish.transform.localPosition = new Vector3(-8, 0, 0);
        fish.gameObject.SetActive(true);
        fish.transform.DOLocalMoveX(8f, 1.8f).SetEase(Ease.Linear).OnKill(() =>
        {
            destroyObject(-1);
        });
    }

    private void netCallBack_LaBaGetAward(NetPacket packet)
    {
        CommonData cd = packet.getBody<CommonData>();
        // longNums[0] is the player id and longNums[1] the amount shown on that player's cannon
        // dial.
        FCannon cannon = FUIManage.Manage.getCannonById((int)cd.longNums[0]);
        if (cannon != null)
        {
            cannon.showDial("+" + (int)cd.longNums[1], 0);
        }
        // Only the local player also gets the reward window and sound effect 2007.
        if ((int)cd.longNums[0] == PlayerDataManager.Manage.Main.id)
        {
            WindowManage.Manage.createWindow<WBaoFu>(WindowID.BaoFu, (baofu) =>
            {
                baofu.showBaoFu((int)cd.longNums[1]);
            }, null, true);
            SoundManager.Manage.playEffect(2007);
        }
    }

    /// <summary>
    /// The server sends the ids that should still exist; any local fish missing from that list is
    /// set dead. With local fish 5, 7 and 9 and a list of [5, 9], only fish 7 goes through
    /// setFishDie.
    /// </summary>
    private void netCallBack_CheckFish(NetPacket packet)
    {
        CommonData cd = packet.getBody<CommonData>();
        List<FFish> checkData = getAllFish();
        for (int i = 0; i < checkData.Count; i++)
        {
            bool isCheck = true;
            for (int j = 0; j < cd.intNums.Count; j++)
            {
                if (checkData[i].id == cd.intNums[j])
                {
                    isCheck = false;
                    break;
                }
            }
            if (isCheck)
            {
                setFishDie(checkData[i]);
            }
        }
    }
    #endregion

    #region[fish paramete]
    public void verticalFlip(bool isFlip)
    {
        // Rotates the whole manager 180 degrees about Y, turning every fish under it.
        transform.eulerAngles = new Vector3(0, isFlip ? 180 : 0, 0);
    }
    #endregion


    //-----------------------
    #region [custom method]
    private void createGroupMonster(ShowMonsterGroup smg)
    {
        // When the group id is positive, the group's road, timing and speed are copied onto each
        // monster before it is created without attributes.
        for (int i = 0; i < smg.monster.Count; i++)
        {
            ShowMonster sm = smg.monster[i];
            //有组id不创建
            if (smg.id > 0)
            {
                sm.groupId = smg.id;
                sm.roadId = smg.roadId;
                sm.movedTime = smg.movedTime;
                sm.birthTime = smg.birthTime;
                sm.moveSpeed = smg.moveSpeed;
            }
            createFish(sm, null);
        }
    }

    /// <summary>
    /// Skips creation when the template is unknown, the fish id already exists, the road is
    /// unknown, or the fish is a ticket fish (res 52 to 57) while the "TicketFish" permission is 0.
    /// </summary>
    public void createFish(ShowMonster sm, List<ShowAttrib> attrib, bool isCall = false)
    {
        FFishData fd = DataManage.Manage.getTable<FFishData>().getData(sm.tmplId);
        if (fd == null) return;
        if (survivalContainsKey(sm.id))
        {
            Debug.Log("重复的鱼 id＝" + sm.id);
            return;
        }
        if (ChannelPermission.Manage.getPermission("TicketFish") == 0)
        {
            if ((fd.res >= 52 && fd.res <= 57))
            {
                return;
            }
        }
        if (fd.res == 41) //娃娃鱼
        {
            // This runs before the road check, so it happens even when the fish is later rejected.
            FMapManage.Manage.setAdditionalState(true);
        }
        FRoad road = getRoad(sm.roadId);
        if (road == null)
        {
            Debug.Log("无效的路径 id=" + sm.roadId);
            return;
        }
        Vector3 shape = Vector3.zero;
        // Grouped fish take their offset from the shape table at groupIndex; an unknown group logs
        // and keeps the zero offset.
        if (sm.groupId > 0)
        {
            FShapeData _sd = DataManage.Manage.getTable<FShapeData>().getData(sm.groupId);
            if (_sd == null)
            {
                Debug.Log("无效的组 id=" + sm.groupId);
            }
            else
            {
                shape = _sd.Shape[sm.groupIndex];
            }
        }
        // createObject is called with the prefab res, the server id and the template id, and may
        // return null when the prefab is not loaded.
        FFish fish = createObject(fd.res, sm.id, sm.tmplId);
        if (fish == null) return;
        fish.awardRate = fd.awardRate;
        fish.zOrder = fd.zOrder;
        fish.showBaofu = fd.showBaofu;
        fish.lockPriority = fd.lockPriority;
        fish.tmplId = sm.tmplId;
        // Server speed is in hundredths; 250 becomes 2.5.
        fish.speed = sm.moveSpeed / 100.0f;
        fish.setScale(fd.modelSize);
        fish.isYWDJ(sm.advanType == 3);
        fish.setMovePlaySpeed(fd.modelControl);
        fish.setMoveInfo(road, shape, sm.movedTime, sm.birthTime);

        // Only the MoveSpeedPercent attribute is applied, through the fish's time scale.
        if (attrib != null)
        {
            for (int a = 0; a < attrib.Count; a++)
            {
                if (attrib[a].type == AttribType.MoveSpeedPercent)
                {
                    fish.setTimeScale(attrib[a].valueNew);
                }
            }
        }
        // A summoned fish plays effect 2 at its position and stays hidden for one second; any
        // other fish shows at once.
        if (isCall)
        {
            FEffectsManage.Manage.playEffects(2, fish.transform.localPosition, null);
            StartCoroutine(delayedShow(fish.gameObject));
        }
        else
        {
            fish.gameObject.SetActive(true);
        }
        // A noticeRes of 1 announces the fish with its res and award rate.
        if (fd.noticeRes == 1)
        {
            WindowManage.Manage.createWindow<WEventTips>(WindowID.EventTips, (eTips) =>
            {
                eTips.showData(fd.res, fd.awardRate);
            }, FUIManage.Manage.transform, true);
        }
    }

    /// <summary>
    /// Hides the object, waits one second, then shows it again, while the summon effect plays.
    /// </summary>
    private IEnumerator delayedShow(GameObject fish)
    {
        fish.SetActive(false);
        yield return new WaitForSeconds(1f);
        fish.SetActive(true);
    }

    /// <summary>
    /// 鱼死 要更新玩家金额
    /// </summary>
    public void fishDie(ShowMonsterAward award, int playerId, Vector3 dropTp)
    {
        // Top-level entry: the totals start at zero and the gold tips are shown once the whole
        // chain is counted.
        int rate = 0;
        long gold = 0;
        long score = 0;
        fishDie(award, playerId, dropTp, true, ref rate, ref gold, ref score);
    }

    /// <summary>
    /// Works recursively over jointDieMonster, adding each fish's award rate, its 1003 items to
    /// totalGoldNum and its 1006 items to totalScore. Only the top call, with showGoldTips true,
    /// shows the combined results. Example: a rate-20 fish with 100 gold and a joint rate-30 fish
    /// with 150 gold give rate 50 and gold 250. A fish id no longer alive is ignored along with its
    /// joint list.
    /// </summary>
    public void fishDie(ShowMonsterAward award, int playerId, Vector3 dropTp, bool showGoldTips, ref int totalRate, ref long totalGoldNum, ref long totalScore)
    {
        if (survivalContainsKey(award.monsterId))
        {
            FFish fish = getItem(award.monsterId);
            totalRate += fish.awardRate;
            Vector3 fishPos = fish.transform.position;
            if (award.item.Count > 0)
            {
                for (int i = 0; i < award.item.Count; i++)
                {
                    // 1002 items show their tip right away, once per item, instead of being
                    // totalled.
                    if (award.item[i].tmplId == 1002)
                    {
                        showDropGoldTips(playerId, 1002, award.item[i].num);
                    }
                    else if (award.item[i].tmplId == 1003) //金币
                    {
                        totalGoldNum += award.item[i].num;
                        showDropNum(playerId, fishPos, fish.awardRate, award.item[i].num);
                    }
                    else if (award.item[i].tmplId == 1006)
                    {
                        totalScore += award.item[i].num;
                        showDropNum(playerId, fishPos, fish.awardRate, award.item[i].num);
                    }
                }
                // The whole item list is dropped from the fish's position toward dropTp.
                DropItemManage.Manage.dropItem(award.item, fishPos, dropTp, fish.awardRate, playerId, 14);
                if (isDTArena)
                {
                    FCannon cannon = FUIManage.Manage.getCannonById(playerId);
                    if (cannon != null)
                    {
                        // Type-10 arenas also show the first item on the cannon dial.
                        cannon.showDial("+" + award.item[0].num, award.item[0].tmplId);
                    }
                }
            }
            // The die type picks the effect: 1 explodes and shakes the world, 2 plays lightning, 6
            // shakes the world, 7 opens the slot window, 8 drops an extra item.
            switch (award.dieType)
            {
                case 1: //爆炸
                    FEffectsManage.Manage.playEffects(6, null, 2, new Vector3[] { fishPos });
                    FishWorld.World.shakeWorld(1);
                    break;
                case 2: //闪电
                    FEffectsManage.Manage.playEffects(5, fishPos, null);
                    break;
                case 6: //招财猫
                    FishWorld.World.shakeWorld(1);
                    break;
                case 7: //拉霸
                    if (playerId == PlayerDataManager.Manage.Main.id)
                    {
                        // For the local player, the cannon's Locked attribute is set to 0 before
                        // the slot window opens.
                        FCannon cannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);
                        cannon.attrib.setAttrib(AttribType.Locked, 0);
                        WindowManage.Manage.createWindow<WLaBa>(WindowID.LaBa, (wLaba) =>
                        {
                            wLaba.showLaBa();
                        }, null, true);
                    }
                    break;
                case 8: //dropFish				
                    // Die type 8 drops one extra item with template 8001 along the same path as
                    // the other rewards.
                    ShowItem sm = new ShowItem();
                    sm.tmplId = 8001;
                    sm.num = 1;
                    List<ShowItem> dropAward = new List<ShowItem>();
                    dropAward.Add(sm);
                    DropItemManage.Manage.dropItem(dropAward, fishPos, dropTp, fish.awardRate, playerId, 14);
                    break;
            }
            for (int a = 0; a < award.jointDieMonster.Count; a++)
            {
                // With lightning, a bolt is drawn from the main fish to each joint fish that is
                // still present; every joint fish is then processed whether present or not.
                if (award.dieType == 2)
                {
                    FFish jointFish = getItem(award.jointDieMonster[a].monsterId);
                    if (jointFish != null)
                    {
                        Vector3 jointPos = jointFish.transform.position;
                        FEffectsManage.Manage.playEffects(5, null, 3, new Vector3[] { fishPos });
                        FEffectsManage.Manage.playEffects(4, null, 3, new Vector3[] { fishPos, jointPos });
                    }
                }
                fishDie(award.jointDieMonster[a], playerId, dropTp, false, ref totalRate, ref totalGoldNum, ref totalScore);
            }
            if (showGoldTips)
            {
                if (totalGoldNum > 0 || totalScore > 0)
                {
                    // Gold is passed when any was won; otherwise the score total is used.
                    showDropGoldEffect(playerId, fishPos, totalRate, totalGoldNum > 0 ? totalGoldNum : totalScore);
                }
                if (totalGoldNum > 0)
                {
                    showDropGoldTips(playerId, 1003, totalGoldNum);
                    if (playerId == PlayerDataManager.Manage.Main.id && fish.showBaofu > 0)
                    {
                        // Copied into a local so the window callback sees the value as it was when
                        // this ran.
                        long tgn = totalGoldNum;
                        WindowManage.Manage.createWindow<WBaoFu>(WindowID.BaoFu, (baofu) =>
                        {
                            baofu.showBaoFu(tgn);
                        }, null, true);
                    }
                }
            }
            // In type-10 arenas a fish whose award has no items stays alive; everywhere else it is
            // set dead.
            if (isDTArena)
            {
                if (award.item.Count > 0) setFishDie(fish);
            }
            else
            {
                setFishDie(fish);
            }
        }
    }

    /// <summary>
    /// Only fish whose state is below 2 are switched to die and play their death sound, but
    /// listeners fire in every case.
    /// </summary>
    private void setFishDie(FFish fish)
    {
        if ((int)(fish.state) < 2)
        {
            fish.state = FFishState.die;
            FFishData fd = DataManage.Manage.getTable<FFishData>().getData(fish.tmplId);
            if (fd.fishDead > 0)
            {
                SoundManager.Manage.playFishDie(fd.fishDead);
            }
        }
        callBackOnFishDie(fish.id);
    }

    #region [show animation]
    /// <summary>
    /// The text grows with the fish's rate: 250 or more gives 1.5, 100 to 249 gives 1.2, and lower
    /// gives 1; a rate of 120 shows at 1.2.
    /// </summary>
    private void showDropNum(int playerId, Vector3 sp, int rate, long num)
    {
        float scaleNum = 1;
        if (rate >= 250)
        {
            scaleNum = 1.5f;
        }
        else if (rate >= 100)
        {
            scaleNum = 1.2f;
        }
        // Converts the fish's world position into a point on the world canvas for the floating
        // text.
        Vector3 up = Tools.worldPointToUiPoint(sp, FishWorld.WorldCanvas);
        string content = "";
        FCannon dropCannon = FUIManage.Manage.getCannonById(playerId);
        if (dropCannon != null && dropCannon.isDoubleTime)
        {
            // In double time the halved amount is shown with a suffix; for example 300 shows as
            // +150xz. A missing cannon shows the plain amount.
            content = string.Format("+{0:D}xz", num / 2);
        }
        else {
            content = string.Format("+{0:D}", num);
        }
        // Each player has their own font for the death number.
        NotifyManage.Manage.notifyTipsAtPosition(content, up, scaleNum, FUIManage.Manage.getFishDieFont(playerId));
    }

    private void showDropGoldEffect(int playerId, Vector3 sp, int rate, long num)
    {
        // Only totals with a rate of 50 or more show the cannon dial; the local player also gets a
        // world shake and effect 1.
        if (rate >= 50)
        {
            FCannon cannon = FUIManage.Manage.getCannonById(playerId);
            if (cannon != null)
            {
                cannon.showDial("+" + num, 0);
            }
            if (playerId == PlayerDataManager.Manage.Main.id)
            {
                FishWorld.World.shakeWorld(1);
                FEffectsManage.Manage.playEffects(1, sp, null);
            }
        }
    }

    private void showDropGoldTips(int playerId, int type, long num)
    {
        // The money box animates only for the local player and never in type-10 arenas.
        if (playerId == PlayerDataManager.Manage.Main.id && FishWorld.CurrentArena.type != 10)
        {
            if (type == 1003)
            {
                FUIManage.Manage.getShowMoneyBox().showGetGoldAnimation(num);
            }
            else if (type == 1002)
            {
                FUIManage.Manage.getShowMoneyBox().showGetStoneAnimation();
            }
        }
    }
    #endregion
    /// <summary>
    /// 清理场地的鱼
    /// </summary>
    public void clearFish()
    {
        // The living fish are copied into a list first, so destroying them does not change the
        // sequence being walked.
        List<FFish> fishs = new List<FFish>();
        foreach (FFish item in getAllSurvival())
        {
            fishs.Add(item);
        }
        for (int i = 0; i < fishs.Count; i++)
        {
            destroyObject(fishs[i].id);
            callBackOnFishDie(fishs[i].id);
        }
    }

    /// <summary>
    /// Two boundary points are dir rotated by -range/2 and +range/2 (±15 for the default 30),
    /// scaled by 10 and added to sp; both are returned in target. A fish counts when the side tests
    /// on the XZ plane give ecA &gt;= 0 and ecB &lt;= 0, which places it between the two boundary
    /// lines.
    /// </summary>
    public FFish[] findFishAngle(Vector3 sp, Vector3 dir, out List<Vector3> target, float range = 30f)
    {
        List<FFish> findedFish = new List<FFish>();
        Vector3 targetA = sp + (Tools.GetRotateVector(Vector3.up * -range / 2, dir) * 10);
        Vector3 targetB = sp + (Tools.GetRotateVector(Vector3.up * range / 2, dir) * 10);
        target = new List<Vector3>();
        target.Add(targetA);
        target.Add(targetB);
        foreach (FFish fish in getAllSurvival())
        {
            Vector3 fishSp = fish.transform.localPosition;
            float ecA = Tools.EvaluatePointToLine(fishSp.x, fishSp.z, sp.x, sp.z, targetA.x, targetA.z);
            float ecB = Tools.EvaluatePointToLine(fishSp.x, fishSp.z, sp.x, sp.z, targetB.x, targetB.z);
            if (ecA >= 0 && ecB <= 0)
            {
                findedFish.Add(fish);
            }
        }
        return findedFish.ToArray();
    }

    /// <summary>
    /// 查找最近的鱼
    /// </summary>
    /// <param name="sp">距离点</param>
    /// <param name="distance">最大查找距离</param>
    /// <param name="neglect">忽略的鱼</param>
    /// <returns></returns>
    public FFish findNearestFish(Vector3 sp, float distance, List<FFish> neglect)
    {
        FFish findedFish = null;
        // The limit starts at distance, so only fish strictly closer than that qualify; y is
        // zeroed so only horizontal distance counts, and null comes back when nothing is in range.
        float fishDistance = distance;
        foreach (FFish fish in getAllSurvival())
        {
            if (neglect != null && neglect.Contains(fish)) { continue; }
            Vector3 fishSp = fish.transform.localPosition;
            fishSp.y = 0;
            float dis = Vector3.Distance(fishSp, sp);
            dis = Math.Abs(dis);
            if (dis < fishDistance)
            {
                findedFish = fish;
                fishDistance = dis;
            }
        }
        return findedFish;
    }

    /// <summary>
    /// //找出倍数大的几条鱼
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public FFish[] findMaxRateFish(int num)
    {
        // Returns null when nothing is alive; fish already dying are dropped, and the rest are
        // sorted by award rate from high to low. num of 0 or less returns all of them. With rates
        // 5, 20 and 10 and num 2, the result is 20 then 10.
        if (getSurvivalNum() <= 0) return null;
        List<FFish> findedFish = getAllFish();
        //再次确保级
        for (int i = findedFish.Count - 1; i >= 0; i--)
        {
            if (findedFish[i].state == FFishState.die)
            {
                findedFish.RemoveAt(i);
            }
        }
        findedFish.Sort((FFish x, FFish y) =>
        {
            return y.awardRate.CompareTo(x.awardRate);
        });
        int findNum = 0;
        if (num <= 0) findNum = findedFish.Count;
        else findNum = findedFish.Count < num ? findedFish.Count : num;
        FFish[] fish = new FFish[findNum];
        for (int i = 0; i < findNum; i++)
        {
            fish[i] = findedFish[i];
        }
        return fish;
    }

    public FFish[] findMaxLockPriorityFish(int num)
    {
        // Unlike findMaxRateFish, a num of 0 or less returns null here; otherwise the fish are
        // ordered by lockPriority from high to low.
        if (getSurvivalNum() <= 0 || num <= 0) return null;
        List<FFish> findedFish = getAllFish();
        //再次确保级
        for (int i = findedFish.Count - 1; i >= 0; i--)
        {
            if (findedFish[i].state == FFishState.die)
            {
                findedFish.RemoveAt(i);
            }
        }
        findedFish.Sort((FFish x, FFish y) =>
        {
            return y.lockPriority.CompareTo(x.lockPriority);
        });
        int findNum;
        findNum = findedFish.Count < num ? findedFish.Count : num;
        FFish[] fish = new FFish[findNum];
        for (int i = 0; i < findNum; i++)
        {
            fish[i] = findedFish[i];
        }
        return fish;
    }

    /// <summary>
    /// A fresh list, so callers can remove entries without touching the manager's own collection.
    /// </summary>
    public List<FFish> getAllFish()
    {
        List<FFish> fishs = new List<FFish>();
        foreach (FFish f in getAllSurvival())
        {
            fishs.Add(f);
        }
        return fishs;
    }

    public FFish getFish(int id)
    {
        return getItem(id);
    }

    /// <summary>
    /// Checks the target's parent first, then climbs through each ancestor until one carries an
    /// FFish.
    /// </summary>
    public FFish findFishInParent(Transform target)
    {
        FFish fish = target.parent.GetComponent<FFish>();
        if (fish == null)
        {
            Transform tt = target.parent;
            while (fish == null)
            {
                fish = tt.parent.GetComponent<FFish>();
                if (fish == null)
                {
                    tt = tt.parent;
                }
            }
        }
        return fish;
    }

    /// <summary>
    /// Fans rays across angle centred on dir in steps of angle / rayCount, including both ends;
    /// angle 60 with rayCount 3 casts at -30, -10, 10 and 30. Only hits tagged "Fish" count, and
    /// the first fish found in ray order is returned, or null if none is found.
    /// </summary>
    public FFish findFishByRay(Vector3 point, Vector3 dir, float angle, int rayCount = 1, float distance = float.PositiveInfinity)
    {
        List<FFish> findedFish = new List<FFish>();
        float startAngle = -angle / 2.0f;
        float endAngle = angle / 2.0f;
        float pace = angle / rayCount;
        for (float a = startAngle; a <= endAngle; a += pace)
        {
            Vector3 rayDir = Tools.GetRotateVector(Vector3.forward * a, dir);
            RaycastHit hit;
            Ray ray = new Ray(point, rayDir);
            if (Physics.Raycast(ray, out hit, distance))
            {
                if (hit.transform.CompareTag("Fish"))
                {
                    FFish fish = findFishInParent(hit.transform);
                    if (fish != null && !findedFish.Contains(fish))
                    {
                        findedFish.Add(fish);
                    }
                }
            }
        }
        if (findedFish.Count <= 0) return null;
        return findedFish[0];
    }

    /// <summary>
    /// Roads are parsed once and cached by id; a missing template returns null and is not cached,
    /// so it is looked up again next time.
    /// </summary>
    private FRoad getRoad(int tmplId)
    {
        if (!fishRoad.ContainsKey(tmplId))
        {
            FRoadData rd = DataManage.Manage.getTable<FRoadData>().getData(tmplId);
            if (rd == null) return null;
            FRoad r = new FRoad();
            r.setRoadInfo(rd);
            fishRoad.Add(r.id, r);
        }
        return fishRoad[tmplId];
    }

    /// <summary>
    /// A second listener for the same id is combined into one multicast delegate, so both run when
    /// the fish dies.
    /// </summary>
    public void addOnFishDieListener(int fid, CallBack.CallBack_Int callBack)
    {
        if (!onFishDie.ContainsKey(fid))
        {
            onFishDie.Add(fid, callBack);
        }
        else
        {
            onFishDie[fid] += callBack;
        }
    }

    /// <summary>
    /// Invokes every listener for the id and then removes the entry, so each registration fires at
    /// most once.
    /// </summary>
    public void callBackOnFishDie(int fid)
    {
        if (onFishDie.ContainsKey(fid))
        {
            onFishDie[fid](fid);
            onFishDie.Remove(fid);
        }
    }
    #endregion
}
