/*
 * Holds one player's server snapshot and republishes changes to subscribers through one event per
 * module. setData installs a full snapshot and sorts its bag, its daily and weekly task lists, and
 * its mailbox. updtaPlayerData then merges partial updates: it copies only the modules named in
 * the update's moduleId list, re-sorts those lists, and fires the matching events once every
 * listed module is stored. The state-item list is replaced on each update and is pushed through
 * UpdataItem at the end of every update and after setData. The getters read the stored snapshot,
 * so apart from id, Basic and Info they need setData to have run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model.enums;
using com.hawk.model;

public delegate void UpdataPlayerDataHandler_Basic(short opcode, ShowBasic basic);
public delegate void UpdataPlayerDataHandler_Info(short opcode, ShowInfo info);
public delegate void UpdataPlayerDataHandler_Bag(short opcode, ShowBag bag);
public delegate void UpdataPlayerDataHandler_Mall(short opcode, ShowMall mall);
public delegate void UpdataPlayerDataHandler_Mailbox(short opcode, ShowMailbox mailbox);
public delegate void UpdataPlayerDataHandler_Fish(short opcode, ShowFish fish);
public delegate void UpdataPlayerDataHandler_AwardPool(short opcode, ShowAwardPool aawardPool);
public delegate void UpdataPlayerDataHandler_Tasks(short opcode, ShowTasks tasks);
public delegate void UpdataPlayerDataHandler_Skills(short opcode, ShowSkills skills);
public delegate void UpdataPlayerDataHandler_Lottery(short opcode, ShowLottery lottery);
public delegate void UpdataPlayerDataHandler_Checkin(short opcode, ShowCheckin checkin);
public delegate void UpdataPlayerDataHandler_Guide(short opcode, ShowGuide guide);
public delegate void UpdataPlayerDataHandler_Item(short opcode, ShowItem[] item);
public delegate void UpdataPlayerDataHandler_LoginAward(short opcode, ShowLoginAward loginAward);
public delegate void UpdataPlayerDataHandler_Gflower(short opcode, ShowGflower gflower);
public delegate void UpdataPlayerDataHandler_Head(short opcode, Texture2D headImg);

public class PlayerData
{
    //玩家数据
    ShowPlayer playerData = null;

    /// <summary>
    /// Each handler receives the triggering opcode and the stored module object rather than the
    /// incoming one, so it sees the merged and re-sorted data.
    /// </summary>
    public event UpdataPlayerDataHandler_Basic UpdataBasic = null;
    public event UpdataPlayerDataHandler_Info UpdataInfo = null;
    public event UpdataPlayerDataHandler_Bag UpdataBag = null;
    public event UpdataPlayerDataHandler_Mall UpdataMall = null;
    public event UpdataPlayerDataHandler_Mailbox UpdataMailbox = null;
    public event UpdataPlayerDataHandler_Fish UpdataFish = null;
    public event UpdataPlayerDataHandler_AwardPool UpdataAwardPool = null;
    public event UpdataPlayerDataHandler_Tasks UpdataTasks = null;
    public event UpdataPlayerDataHandler_Skills UpdataSkills = null;
    public event UpdataPlayerDataHandler_Lottery UpdataLottery = null;
    public event UpdataPlayerDataHandler_Checkin UpdataCheckin = null;
    public event UpdataPlayerDataHandler_Guide UpdataGuide = null;
    public event UpdataPlayerDataHandler_Item UpdataItem = null;
    public event UpdataPlayerDataHandler_LoginAward UpdataLoginAward = null;
    public event UpdataPlayerDataHandler_Gflower UpdataGflower = null;
    /// <summary>
    /// Fired later, when the head image loader calls back, rather than inside the update loop.
    /// </summary>
    public event UpdataPlayerDataHandler_Head UpdataHead = null;

    /// <summary>
    /// Installs a whole snapshot, sorting the three lists before anyone reads them. Only UpdataItem
    /// is notified here, tagged with BAG_REDPOINT_UPDATA rather than a caller's opcode; the
    /// per-module events do not fire.
    /// </summary>
    public void setData(ShowPlayer sp)
    {
        playerData = sp;
        sortBag();
        sortTasks();
        sortMail();

        if (UpdataItem != null)
            UpdataItem((short)Opcodes.BAG_REDPOINT_UPDATA, playerData.moduleState.ToArray());
    }

    /// <summary>
    /// Drops every subscriber of all sixteen events but keeps the stored data, so getters still
    /// work afterwards.
    /// </summary>
    public void cleatr()
    {
        UpdataBasic = null;
        UpdataInfo = null;
        UpdataBag = null;
        UpdataMall = null;
        UpdataMailbox = null;
        UpdataFish = null;
        UpdataAwardPool = null;
        UpdataTasks = null;
        UpdataSkills = null;
        UpdataLottery = null;
        UpdataCheckin = null;
        UpdataGuide = null;
        UpdataItem = null;
        UpdataLoginAward = null;
        UpdataGflower = null;
        UpdataHead = null;
    }

    /// <summary>
    /// After this, id returns 0 and Basic and Info return fresh empty objects, while the other
    /// getters and updtaPlayerData need a new setData.
    /// </summary>
    public void destroy()
    {
        cleatr();
        playerData = null;
    }

    /// <summary>
    /// Merges a partial snapshot in two passes: the first stores every listed module and the second
    /// notifies, so a handler that reads another module already sees this update's values. Ids not
    /// covered by the switch are ignored, and a duplicated id is stored and announced twice.
    /// </summary>
    public void updtaPlayerData(short opconde, ShowPlayer sp)
    {
        // Replaces the stored state entries with the update's entries.
        playerData.moduleState.Clear();
        playerData.moduleState.AddRange(sp.moduleState);

        for (int i = 0; i < sp.moduleId.Count; i++)
        {
            switch (sp.moduleId[i])
            {
                case (short)ModuleCompent.Basic:
                    playerData.basic = sp.basic;
                    break;
                case (short)ModuleCompent.Info:
                    playerData.info = sp.info;
                    // Only a head-change opcode with a UpdataHead subscriber clears the cached
                    // main-player image and reloads it from the new avatar; other Info updates
                    // keep the old image.
                    if (opconde == (short)Opcodes.UPDATA_MODIFY_HEAD && UpdataHead != null)
                    {
                        HeadImageManage.Manage.clearMainPlayerHeadImage();
                        // The callback runs whenever the loader finishes, possibly after this
                        // method has returned, and reuses this call's opcode.
                        HeadImageManage.Manage.loadPlayHeadImage(playerData.info.avatar, (texture2D) =>
                        {
                            UpdataHead(opconde, texture2D);
                        });
                    }
                    break;
                case (short)ModuleCompent.Bag:
                    playerData.bag = sp.bag;
                    // Each replaced list is re-sorted here so that the notify pass below hands out
                    // sorted data.
                    sortBag();
                    break;
                case (short)ModuleCompent.Mall:
                    playerData.mall = sp.mall;
                    break;
                case (short)ModuleCompent.Mailbox:
                    playerData.mailbox = sp.mailbox;
                    sortMail();
                    break;
                case (short)ModuleCompent.Fish:
                    playerData.fish = sp.fish;
                    break;
                case (short)ModuleCompent.AwardPool:
                    playerData.awardPool = sp.awardPool;
                    break;
                case (short)ModuleCompent.Tasks:
                    playerData.tasks = sp.tasks;
                    sortTasks();
                    break;
                case (short)ModuleCompent.Skills:
                    playerData.skills = sp.skills;
                    break;
                case (short)ModuleCompent.Lottery:
                    playerData.lottery = sp.lottery;
                    break;
                case (short)ModuleCompent.Checkin:
                    playerData.checkin = sp.checkin;
                    break;
                case (short)ModuleCompent.Guide:
                    playerData.guide = sp.guide;
                    break;
                case (short)ModuleCompent.LoginAward:
                    playerData.loginAward = sp.loginAward;
                    break;
                case (short)ModuleCompent.Gflower:
                    playerData.gflower = sp.gflower;
                    break;
            }
        }

        // A red-point-only update refreshes the stored modules silently; only UpdataItem below is
        // told.
        if (opconde != (short)Opcodes.REDPOINT_UPDATA)
        {
            for (int i = 0; i < sp.moduleId.Count; i++)
            {
                switch (sp.moduleId[i])
                {
                    case (short)ModuleCompent.Basic:
                        if (UpdataBasic != null)
                            UpdataBasic(opconde, playerData.basic);
                        break;
                    case (short)ModuleCompent.Info:
                        if (UpdataInfo != null)
                            UpdataInfo(opconde, playerData.info);
                        break;
                    case (short)ModuleCompent.Bag:
                        if (UpdataBag != null)
                            UpdataBag(opconde, playerData.bag);
                        break;
                    case (short)ModuleCompent.Mall:
                        if (UpdataMall != null)
                            UpdataMall(opconde, playerData.mall);
                        break;
                    case (short)ModuleCompent.Mailbox:
                        if (UpdataMailbox != null)
                            UpdataMailbox(opconde, playerData.mailbox);
                        break;
                    case (short)ModuleCompent.Fish:
                        if (UpdataFish != null)
                            UpdataFish(opconde, playerData.fish);
                        break;
                    case (short)ModuleCompent.AwardPool:
                        if (UpdataAwardPool != null)
                            UpdataAwardPool(opconde, playerData.awardPool);
                        break;
                    case (short)ModuleCompent.Tasks:
                        if (UpdataTasks != null)
                            UpdataTasks(opconde, playerData.tasks);
                        break;
                    case (short)ModuleCompent.Skills:
                        if (UpdataSkills != null)
                            UpdataSkills(opconde, playerData.skills);
                        break;
                    case (short)ModuleCompent.Lottery:
                        if (UpdataLottery != null)
                            UpdataLottery(opconde, playerData.lottery);
                        break;
                    case (short)ModuleCompent.Checkin:
                        if (UpdataCheckin != null)
                            UpdataCheckin(opconde, playerData.checkin);
                        break;
                    case (short)ModuleCompent.Guide:
                        if (UpdataGuide != null)
                            UpdataGuide(opconde, playerData.guide);
                        break;
                    case (short)ModuleCompent.LoginAward:
                        if (UpdataLoginAward != null)
                            UpdataLoginAward(opconde, playerData.loginAward);
                        break;
                    case (short)ModuleCompent.Gflower:
                        if (UpdataGflower != null)
                            UpdataGflower(opconde, playerData.gflower);
                        break;
                }
            }
        }

        // Runs for every opcode, including REDPOINT_UPDATA. ToArray builds a new array on each
        // call, so subscribers cannot alter the stored list through it.
        if (UpdataItem != null)
            UpdataItem(opconde, playerData.moduleState.ToArray());
    }

    /// <summary>
    /// Adds the counts of every bag stack whose tmplId matches; for example, stacks of 3 and 4 for
    /// id 5 return 7. Returns 0 when the bag is null or holds no such item.
    /// </summary>
    public int getItemNumInBag(int itemId)
    {
        long num = 0;
        if (playerData.bag != null)
        {
            for (int i = 0; i < playerData.bag.item.Count; i++)
            {
                if (playerData.bag.item[i].tmplId == itemId)
                {
                    num += playerData.bag.item[i].num;
                }
            }
        }
        return (int)num;
    }

    public int id
    {
        get
        {
            // Only id and the Basic and Info getters tolerate a missing snapshot; id falls back to
            // 0.
            if (playerData != null)
            {
                return playerData.id;
            }
            return 0;
        }
    }

    public Coord coord
    {
        get { return playerData.coord; }
    }

    //pb
    public ShowBasic Basic
    {
        get
        {
            if (playerData == null)
            {
                // A new empty object on each call, so changes made to it are not kept.
                return new ShowBasic();
            }
            return playerData.basic;
        }
    }
    public ShowInfo Info
    {
        get
        {
            if (playerData == null)
            {
                return new ShowInfo();
            }
            return playerData.info;
        }
    }
    public ShowBag Bag
    {
        get { return playerData.bag; }
    }
    public ShowMall Mall
    {
        get { return playerData.mall; }
    }
    public ShowMailbox Mailbox
    {
        get { return playerData.mailbox; }
    }
    public ShowFish Fish
    {
        get { return playerData.fish; }
    }
    public ShowAwardPool AwardPool
    {
        get { return playerData.awardPool; }
    }
    public ShowTasks Tasks
    {
        get { return playerData.tasks; }
    }
    public ShowSkills Skills
    {
        get { return playerData.skills; }
    }
    public ShowLottery Lottery
    {
        get { return playerData.lottery; }
    }
    public ShowCheckin checkin
    {
        get { return playerData.checkin; }
    }
    public ShowGuide guide
    {
        get { return playerData.guide; }
    }
    /// <summary>
    /// Built from moduleState, not from the bag, and copied into a new array on each read.
    /// </summary>
    public ShowItem[] item
    {
        get { return playerData.moduleState.ToArray(); }
    }
    public ShowLoginAward loginaward
    {
        get { return playerData.loginAward; }
    }
    public ShowGflower gflower
    {
        get { return playerData.gflower; }
    }

    //对邮箱列表进行排序
    private void sortMail()
    {
        // Orders newest first: a larger createTime returns -1, so mail created at 200 precedes
        // mail at 100, and equal times compare equal.
        if (playerData.mailbox != null && playerData.mailbox.mail.Count > 0)
        {
            playerData.mailbox.mail.Sort((ShowMail x, ShowMail y) =>
            {
                if (x.createTime > y.createTime)
                {
                    return -1;
                }
                else if (x.createTime < y.createTime)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            });
        }
    }

    //对背包的物品列表进行排序，按(类型排前面，品质排前面，ID大排前面)
    private void sortBag()
    {
        // Sorts ascending on each key in turn: lower type value first, then lower quality. Within
        // equal quality, weapons and armor go by ascending star and other items by ascending id,
        // so two same-type items of quality 2 with ids 9 and 4 end as 4 then 9.
        if (playerData.bag != null && playerData.bag.item.Count > 0)
        {
            playerData.bag.item.Sort(
                (ShowItem x, ShowItem y) =>
                {
                    if (x.type == y.type)//类型相同
                    {
                        FItemData xData = GameTools.getItemData(x);
                        FItemData yData = GameTools.getItemData(y);
                        if (xData.quality == yData.quality)//质相同
                        {
                            if (x.type == ItemType.Weapon || x.type == ItemType.Armor)
                            {
                                // Requires GameTools.getItemData to return FEquip for weapons and
                                // armor, or the cast throws InvalidCastException.
                                return ((FEquip)xData).star.CompareTo(((FEquip)yData).star);
                            }
                            return xData.id.CompareTo(yData.id);

                        }
                        else
                        {
                            return xData.quality < yData.quality ? -1 : 1;
                        }
                    }
                    else
                    {
                        return (int)x.type < (int)y.type ? -1 : 1;
                    }
                });
        }
    }

    //对任务列表进行排序，根据完成状态重新排序
    private void sortTasks()
    {
        //对任务列表重新排序(分两次排序，先按ID，再按完成状态)
        if (playerData.tasks != null)
        {
            // Both lists are dereferenced without null checks, so a non-null tasks object must
            // carry day and week.
            sort_tasks(playerData.tasks.day.task);
            sort_tasks(playerData.tasks.week.task);
        }
    }

    /// <summary>
    /// The first sort orders by id. The second groups by completion and looks up each task's target
    /// in the TaskData table on every comparison.
    /// </summary>
    private void sort_tasks(List<ShowTask> task)
    {
        task.Sort((ShowTask x, ShowTask y) =>
        {
            return x.id.CompareTo(y.id);
        });

        // Resulting groups: target reached but unclaimed first, target reached and claimed next,
        // below target last. For example, value 10 against target 10 with isRecv false sorts
        // before the same task with isRecv true, and both sort before value 3 against target 10.
        task.Sort((ShowTask x, ShowTask y) =>
        {
            var xTaskData = DataManage.Manage.getTable<TaskData>().getData(x.id);
            var yTaskData = DataManage.Manage.getTable<TaskData>().getData(y.id);
            if (x.value >= xTaskData.getTaskTarget && y.value >= yTaskData.getTaskTarget)
            {
                if (x.isRecv)
                {
                    if (y.isRecv)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    if (y.isRecv)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            else
            {
                // Reached only when at least one task is below its target: a reached task precedes
                // an unreached one, and two unreached tasks compare equal.
                if (x.value >= xTaskData.getTaskTarget && y.value < yTaskData.getTaskTarget)
                {
                    return -1;
                }
                else if (x.value >= xTaskData.getTaskTarget && y.value >= yTaskData.getTaskTarget)
                {
                    return 0;
                }
                else if (x.value < xTaskData.getTaskTarget && y.value < yTaskData.getTaskTarget)
                {
                    return 0;
                }
                else if (x.value < xTaskData.getTaskTarget && y.value >= yTaskData.getTaskTarget)
                {
                    return 1;
                }
                return 0;
            }
        });
    }
}
