// Stand-in game server: the fishing room's tasks. A newbie task (tasks.guide) counts the kills of the fish its TaskData
// icon names up to its count and is claimed in the room (TASKS_GET_TASK) for its award, its next task taking its place.
// Each kill fills the scratch card by ScratchStep percent; a full card (SCRATCHTICKET_PRIZE) shows the ScratchItems with
// one random row won, paid when it is scratched (SCRATCHTICKET_GET). In the classic arenas the room's players race for the
// reward task (tasks.reward): kills of its fish up to their counts. The ranking goes to the room as it changes
// (REWARDTASK_RANKING), and the end (REWARDTASK_END) when one has them all, who wins RaceGold, or after RaceSeconds with
// no winner; the next race starts RaceRestSeconds later.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        // Newbie tasks: id, fish template, count, award item, award count, next task (TaskData.json holds the same rows).
        internal static readonly int[][] GuideTasks = { new[] { 1001, 1, 3, Daily.Gold, 500, 1018 }, new[] { 1018, 2, 5, Daily.Gold, 1000, 0 } };
        // The scratch card's rows: resource (its picture, GGL_Fish_1..31), item, count.
        public static readonly int[,] ScratchItems = { { 1, Daily.Gold, 1000 }, { 2, Daily.Gold, 2000 }, { 3, 4011, 2 }, { 4, 5005, 1 } };
        public int ScratchStep = 10;
        // The reward task and its [fish, count] pairs (TaskData.json: its param, and its nextId = RaceSeconds); the arenas
        // that race for it (type 1 in FArenaData.json).
        public const int RaceTask = 5001;
        public static readonly int[,] RaceFish = { { 1, 5 }, { 2, 5 }, { 3, 5 } };
        public static readonly int[] RaceArenas = { 1001, 1002, 1003, 1022, 1023 };
        public int RaceSeconds = 180, RaceRestSeconds = 30;
        public long RaceGold = 5000;
        // A player with a full scratch card → the row he won (drawn when the card is first shown).
        readonly Dictionary<Account, int> scratchRows = new Dictionary<Account, int>();
        readonly Dictionary<Room, Race> races = new Dictionary<Room, Race>();

        sealed class Race
        {
            public readonly HashSet<Account> Runners = new HashSet<Account>();
            public List<int> Ranking = new List<int>();
            public Timer End;
        }

        partial void AddRoomTaskHandlers()
        {
            GameHandlers[MesOpcode.TASKS_GET_TASK] = (s, p) =>
            {
                Account a = s.Account;
                int id = p.Read<CommonData>().intNum;
                int[] d = Array.Find(GuideTasks, t => t[0] == id);
                ShowTask task = a == null || d == null ? null : a.Player.tasks.guide.task.Find(t => t.id == id);
                if (task == null || task.value < d[2]) return;
                a.Player.tasks.guide.task.Remove(task);
                if (d[5] > 0) a.Player.tasks.guide.task.Insert(0, new ShowTask { id = d[5] });
                DailyAward(a, MesOpcode.TASKS_GET_TASK, d[3], d[4], Module.Tasks);
            };
            GameHandlers[MesOpcode.SCRATCHTICKET_PRIZE] = (s, p) =>
            {
                Account a = s.Account;
                if (a == null || a.Player.fish.scratchCardRatio < 100) return;
                int row;
                if (!scratchRows.TryGetValue(a, out row)) scratchRows[a] = row = Random.Shared.Next(ScratchItems.GetLength(0));
                var card = new ShowScratchCardAward();
                card.awardResource.Add(ScratchItems[row, 0]);
                for (int i = 0; i < ScratchItems.GetLength(0); i++)
                    card.allItem.Add(new ShowItem { resourceId = ScratchItems[i, 0], tmplId = ScratchItems[i, 1], num = ScratchItems[i, 2] });
                s.Send(MesOpcode.SCRATCHTICKET_PRIZE, card);
            };
            GameHandlers[MesOpcode.SCRATCHTICKET_GET] = (s, p) =>
            {
                Account a = s.Account;
                int row;
                if (a == null || !scratchRows.Remove(a, out row)) return;
                a.Player.fish.scratchCardRatio = 0;
                if (ScratchItems[row, 1] == Daily.Gold) a.Player.basic.gameMoney += ScratchItems[row, 2];
                else AddItem(a.Player, ScratchItems[row, 1], ScratchItems[row, 2]);
                s.Send(MesOpcode.SCRATCHTICKET_GET, null);
                Push(a, 0, Module.Basic, Module.Bag, Module.Fish);
            };
            // A player whose room is shown (its HUD is built on this reply) joins the room's race.
            Action<Session, Packet> info = GameHandlers[MesOpcode.FISH_GET_ROOM_INFO];
            GameHandlers[MesOpcode.FISH_GET_ROOM_INFO] = (s, p) =>
            {
                info(s, p);
                Room r = s.Account == null ? null : RoomOf(s.Account);
                if (r != null && RaceArenas.Contains(r.Arena)) RaceJoin(r, s.Account);
            };
        }

        // A kill counts for the killer's newbie task and his race, and fills his scratch card.
        partial void TaskKilled(Room r, Account a, ShowMonster m)
        {
            ShowTasks t = a.Player.tasks;
            ShowTask guide = t.guide.task.FirstOrDefault();
            int[] d = guide == null ? null : Array.Find(GuideTasks, x => x[0] == guide.id);
            if (d != null && d[1] == m.tmplId && guide.value < d[2]) guide.value++;
            a.Player.fish.scratchCardRatio = Math.Min(100, a.Player.fish.scratchCardRatio + ScratchStep);
            Race race;
            bool running = races.TryGetValue(r, out race) && race.Runners.Contains(a);
            if (running)
            {
                ShowTask fish = t.reward.task.Find(x => x.id == m.tmplId);
                if (fish != null && fish.value < RaceTarget(fish.id)) fish.value++;
            }
            Push(a, 0, Module.Tasks, Module.Fish);
            if (!running) return;
            if (t.reward.task.All(x => x.value >= RaceTarget(x.id))) RaceEnd(r, race, a);
            else RaceRank(r, race, false);
        }

        static int RaceTarget(int fish)
        {
            for (int i = 0; i < RaceFish.GetLength(0); i++)
                if (RaceFish[i, 0] == fish) return RaceFish[i, 1];
            return 0;
        }

        // The player takes part in the room's race (one starts if none runs) with his counts at nought.
        void RaceJoin(Room r, Account a)
        {
            Race race;
            if (!races.TryGetValue(r, out race))
            {
                races[r] = race = new Race();
                race.End = new Timer(_ => { lock (sync) if (races.GetValueOrDefault(r) == race) RaceEnd(r, race, null); }, null, RaceSeconds * 1000, Timeout.Infinite);
            }
            if (!race.Runners.Add(a) && a.Player.tasks.reward != null) return;
            var reward = new ShowTaskType { activity = (int)RaceGold };
            reward.takedActivity.Add(RaceTask);
            for (int i = 0; i < RaceFish.GetLength(0); i++) reward.task.Add(new ShowTask { id = RaceFish[i, 0] });
            a.Player.tasks.reward = reward;
            Push(a, 0, Module.Tasks);
            RaceRank(r, race, true);
        }

        // The runners in the room, most fish first.
        List<int> RaceOrder(Room r, Race race)
        {
            return r.Players.Where(race.Runners.Contains).OrderByDescending(a => a.Player.tasks.reward.task.Sum(x => x.value)).Select(a => a.Id).ToList();
        }

        void RaceRank(Room r, Race race, bool always)
        {
            List<int> order = RaceOrder(r, race);
            if (!always && order.SequenceEqual(race.Ranking)) return;
            race.Ranking = order;
            var cd = new CommonData();
            cd.intNums.AddRange(order);
            ToRoom(r, MesOpcode.REWARDTASK_RANKING, cd);
        }

        void RaceEnd(Room r, Race race, Account winner)
        {
            race.End.Dispose();
            races.Remove(r);
            var cd = new CommonData { intNum = winner == null ? 0 : winner.Id };
            cd.intNums.AddRange(RaceOrder(r, race));
            ToRoom(r, MesOpcode.REWARDTASK_END, cd);
            foreach (Account a in r.Players.Where(race.Runners.Contains)) a.Player.tasks.reward = null;
            if (winner != null)
            {
                winner.Player.basic.gameMoney += RaceGold;
                Push(winner, 0, Module.Basic);
            }
            Later(RaceRestSeconds * 1000, () =>
            {
                if (Rooms.Contains(r) && !races.ContainsKey(r))
                    foreach (Account a in r.Players.ToList()) RaceJoin(r, a);
            });
        }
    }
}
