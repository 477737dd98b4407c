// Stand-in game server: the hall's daily jobs (check-in, tasks, timed box, seven-day award, VIP turntable,
// relief gold, newbie guide, world broadcast). Awards go to the player and come back as a player-data push
// and an item-received push (RECV_ITEM, its template id = the opcode that caused it). A player's first request
// on a later day (UTC+8) starts a new day of the daily state.
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    // The item ids and the awards of the daily jobs (CheckinData.json holds the same check-in award).
    public static class Daily
    {
        public const int Gold = 1003, Gems = 1002;
        public const int RemedyTimes = 3, TurntableSpins = 1;
        public const long CheckinGold = 1000, SevenDayGold = 2000, BoxGold = 3000, AlmsGold = 2000, AlmsBelow = 1000;
        // The notice template of a world broadcast (NotifyTemplate.json, type 3: the sender's name and the text scroll).
        public const int BroadcastNotice = 183;
    }

    public sealed partial class Server
    {
        // The clock of the daily rules (the timed boxes open 11-13, 17-19 and 22-24 o'clock): the game's server
        // time is UTC+8, as the client's TimeTool takes it.
        public Func<DateTime> DailyNow = () => DateTime.UtcNow.AddHours(8);
        // Tasks: id, funcId, target, activity, award item, award count (TaskData.json holds the same rows).
        static readonly int[][] DailyTasks = { new[] { 2001, 5920, 1, 30, Daily.Gold, 500 }, new[] { 2002, 6410, 100, 30, Daily.Gold, 1000 },
            new[] { 3001, 5920, 5, 60, Daily.Gems, 10 }, new[] { 6001, 0, 6, 0, Daily.Gold, 6000 }, new[] { 6002, 0, 30, 0, Daily.Gems, 30 } };
        // The activity file (WActivityNewData rows) that the hall's welcome names; served over HTTP.
        public const string ActivityUrl = "http://res.example/activity.json";
        public string ActivityFile = "[{\"activityId\": 1, \"activityName\": \"充值返利\", \"activityPath\": \"http://res.example/activity1.png\", " +
            "\"activityText\": \"充值即送金币#n多充多送\", \"activityFunctionId\": 100180}]";
        readonly Dictionary<Account, int> lotterySlot = new Dictionary<Account, int>();
        // The day each player's daily state belongs to.
        readonly Dictionary<Account, DateTime> dailyDay = new Dictionary<Account, DateTime>();

        partial void AddDailyHandlers()
        {
            HallHandlers[MesOpcode.CHECKIN_SIGN] = (s, p) =>
            {
                ShowCheckin c = s.Account.Player.checkin;
                if (c.isTodayCheckin || c.times >= c.dayNum) return;
                c.isTodayCheckin = true;
                DailyCheckin(s.Account, MesOpcode.CHECKIN_SIGN);
            };
            // A repair signs a missed day of this month.
            HallHandlers[MesOpcode.CHECKIN_REPAIR] = (s, p) =>
            {
                ShowCheckin c = s.Account.Player.checkin;
                if (c.remainRemedyTimes <= 0 || c.times >= DailyNow().Day - (c.isTodayCheckin ? 0 : 1)) return;
                c.remainRemedyTimes--;
                DailyCheckin(s.Account, MesOpcode.CHECKIN_REPAIR);
            };
            HallHandlers[MesOpcode.TASKS_GET_TASK] = (s, p) =>
            {
                int id = p.Read<CommonData>().intNum;
                int[] d = Array.Find(DailyTasks, t => t[0] == id);
                ShowTaskType type = d == null ? null : DailyTaskType(s.Account.Player, id);
                ShowTask task = type == null ? null : type.task.Find(t => t.id == id);
                if (task == null || task.isRecv || task.value < d[2]) return;
                task.isRecv = true;
                type.activity += d[3];
                DailyTaskDot(s.Account.Player);
                DailyAward(s.Account, MesOpcode.TASKS_GET_TASK, d[4], d[5], Module.Tasks);
            };
            // Activity chest i of a tab (id = 201+i daily, 301+i weekly) needs (i+1)*30 activity.
            HallHandlers[MesOpcode.TASKS_GET_ACTIVTY] = (s, p) =>
            {
                int id = p.Read<CommonData>().intNum, i = id % 100 - 1;
                ShowTaskType type = DailyTaskType(s.Account.Player, id * 10);
                if (type == null || i < 0 || i > 3 || type.activity < (i + 1) * 30 || type.takedActivity.Contains(id)) return;
                type.takedActivity.Add(id);
                DailyAward(s.Account, MesOpcode.TASKS_GET_ACTIVTY, Daily.Gold, 1000 * (i + 1), Module.Tasks);
            };
            HallHandlers[MesOpcode.NOWOPEN_BOX] = (s, p) =>
            {
                var cd = new CommonData { intNum = DailyOpenBox(s.Account) };
                cd.intNums.AddRange(s.Account.Player.loginAward.recvBoxIdList);
                s.Send(MesOpcode.NOWOPEN_BOX, cd);
            };
            HallHandlers[MesOpcode.RECEIVE_BOX] = (s, p) =>
            {
                int id = p.Read<CommonData>().intNum;
                if (id == -1 || id != DailyOpenBox(s.Account)) return;
                s.Account.Player.loginAward.recvBoxIdList.Add(id);
                s.Send(MesOpcode.RECEIVE_BOX, null);
                DailyAward(s.Account, MesOpcode.RECEIVE_BOX, Daily.Gold, Daily.BoxGold, Module.LoginAward);
            };
            // loginAward.times = awards waiting, pastTimes = days taken.
            HallHandlers[MesOpcode.SEVEN_LOGIN] = (s, p) =>
            {
                ShowLoginAward la = s.Account.Player.loginAward;
                if (la.times <= 0 || la.pastTimes >= 7) return;
                la.times--;
                la.pastTimes++;
                DailyAward(s.Account, MesOpcode.SEVEN_LOGIN, Daily.Gold, Daily.SevenDayGold, Module.LoginAward);
            };
            // The turntable stops on the slot in the reply's param; its award (LotteryData: slot k gives 100k gold)
            // is paid when the client says the spin ended.
            HallHandlers[MesOpcode.VIP_LOTTERY_START] = (s, p) =>
            {
                ShowLottery l = s.Account.Player.lottery;
                if (l.vipTodayRemainTimes <= 0 || lotterySlot.ContainsKey(s.Account)) return;
                l.vipTodayRemainTimes--;
                int slot = System.Random.Shared.Next(1, 13);
                lotterySlot[s.Account] = slot;
                s.Send(MesOpcode.VIP_LOTTERY_START, null, (short)slot);
                Push(s.Account, MesOpcode.VIP_LOTTERY_START, Module.Lottery);
            };
            HallHandlers[MesOpcode.VIP_LOTTERYT_END] = (s, p) =>
            {
                int slot;
                if (!lotterySlot.Remove(s.Account, out slot)) return;
                DailyAward(s.Account, MesOpcode.VIP_LOTTERYT_END, Daily.Gold, 100 * slot, Module.Lottery);
            };
            // Relief gold in the hall: for a player below Daily.AlmsBelow gold.
            HallHandlers[MesOpcode.GET_ALMS] = (s, p) =>
            {
                ShowBasic b = s.Account.Player.basic;
                if (b.gameMoney >= Daily.AlmsBelow) return;
                b.gameMoney += Daily.AlmsGold;
                var award = new ShowMonsterAward();
                award.item.Add(new ShowItem { tmplId = Daily.Gold, num = Daily.AlmsGold });
                s.Send(MesOpcode.GET_ALMS, award);
                Push(s.Account, MesOpcode.GET_ALMS, Module.Basic);
            };
            HallHandlers[MesOpcode.UPDATA_GUIDANCE] = (s, p) =>
            {
                s.Account.Player.guide.value = p.Read<CommonData>().intNum;
                Push(s.Account, MesOpcode.UPDATA_GUIDANCE, Module.Guide);
            };
            // A world broadcast uses up one skill card (the horn) from the bag, and its text scrolls for every player online.
            HallHandlers[MesOpcode.WORLD_BROADCAST] = (s, p) =>
            {
                List<ShowItem> bag = s.Account.Player.bag.item;
                ShowItem horn = bag.Find(i => i.type == ItemType.SkillCard && i.num > 0);
                string text = p.Read<CommonData>().str;
                if (horn == null || string.IsNullOrEmpty(text)) return;
                if (--horn.num == 0) bag.Remove(horn);
                Push(s.Account, MesOpcode.WORLD_BROADCAST, Module.Bag);
                var notice = new Notify { style = Daily.BroadcastNotice };
                notice.info.Add(s.Account.Player.basic.name);
                notice.info.Add(text);
                foreach (Account a in Store.Accounts)
                    if (a.Link != null) a.Link.Send(MesOpcode.SERVER_POPUP_WINDOW, notice);
            };
        }

        // A new day brings back today's check-in, turntable spins, timed boxes and daily tasks, and one more
        // seven-day award; a new month restarts the check-in card, a new week (from Monday) the weekly tasks.
        void DailyNewDay(Account a)
        {
            DateTime today = DailyNow().Date, last;
            if (!dailyDay.TryGetValue(a, out last)) last = today;
            dailyDay[a] = today;
            if (today <= last) return;
            ShowPlayer p = a.Player;
            p.checkin.isTodayCheckin = false;
            if (today.Month != last.Month || today.Year != last.Year)
            {
                p.checkin.times = 0;
                p.checkin.remainRemedyTimes = Daily.RemedyTimes;
                p.checkin.dayNum = DateTime.DaysInMonth(today.Year, today.Month);
            }
            p.lottery.vipTodayRemainTimes = Daily.TurntableSpins;
            p.loginAward.recvBoxIdList.Clear();
            if (p.loginAward.times + p.loginAward.pastTimes < 7) p.loginAward.times++;
            DailyTasksAnew(p.tasks.day);
            if (today.AddDays(-((int)today.DayOfWeek + 6) % 7) > last) DailyTasksAnew(p.tasks.week);
            DailyTaskDot(p);
            Push(a, 0, Module.Checkin, Module.Lottery, Module.LoginAward, Module.Tasks);
        }

        static void DailyTasksAnew(ShowTaskType type)
        {
            type.activity = 0;
            type.takedActivity.Clear();
            foreach (ShowTask t in type.task)
            {
                t.value = 0;
                t.isRecv = false;
            }
        }

        void DailyCheckin(Account a, short cause)
        {
            a.Player.checkin.times++;
            foreach (ShowTaskType type in new[] { a.Player.tasks.day, a.Player.tasks.week })
                foreach (ShowTask t in type.task)
                    if (Array.Find(DailyTasks, d => d[0] == t.id)[1] == 5920) t.value++;
            DailyTaskDot(a.Player);
            DailyAward(a, cause, Daily.Gold, Daily.CheckinGold, Module.Checkin, Module.Tasks);
        }

        // The task button's red dot (moduleState 5680): 1 while a finished task waits to be claimed.
        static void DailyTaskDot(ShowPlayer p)
        {
            Predicate<ShowTask> ready = t => !t.isRecv && t.value >= Array.Find(DailyTasks, d => d[0] == t.id)[2];
            p.moduleState.Find(i => i.id == 5680).num = p.tasks.day.task.Exists(ready) || p.tasks.week.task.Exists(ready) ? 1 : 0;
        }

        // Task ids 2xxx are daily, 3xxx weekly, 6xxx recharge rebates (their value is the money paid).
        static ShowTaskType DailyTaskType(ShowPlayer p, int id)
        {
            return id / 1000 == 2 ? p.tasks.day : id / 1000 == 3 ? p.tasks.week : id / 1000 == 6 ? p.tasks.pay : null;
        }

        // The box of this hour's window, if not yet taken; -1 otherwise.
        int DailyOpenBox(Account a)
        {
            int h = DailyNow().Hour, id = h >= 11 && h < 13 ? 1 : h >= 17 && h < 19 ? 2 : h >= 22 ? 3 : -1;
            return a.Player.loginAward.recvBoxIdList.Contains(id) ? -1 : id;
        }

        void DailyAward(Account a, short cause, int item, long num, params int[] modules)
        {
            if (item == Daily.Gold) a.Player.basic.gameMoney += num;
            else a.Player.basic.realMoney += (int)num;
            Push(a, cause, new List<int>(modules) { Module.Basic }.ToArray());
            var recv = new ShowItemRecv { tmplId = cause };
            recv.item.Add(new ShowItem { tmplId = item, num = num });
            if (a.Link != null) a.Link.Send(MesOpcode.RECV_ITEM, recv, cause);
        }
    }
}
