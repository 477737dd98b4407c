// Stand-in game server: the fishing room's extras (bet unlock, skills, warheads, cannon skin, relief gold, bonus draw,
// LaBa), each by the plainest rule that fits the client.
using System;
using System.Collections.Generic;
using System.Linq;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        // Bet level → its unlock price in gems, as in FBetLvData.json (levels past the last one are forged in the hall).
        public static readonly int[] UnlockGems = { 0, 2, 4, 10, 20, 40, 100, 200 };

        // A new player's skills (FSkill.json), three uses each: frenzy, summon, lock, freeze, multi-barrel, auto fire.
        public static readonly int[] StartSkills = { 10003, 10004, 10005, 10006, 10007, 10019 };
        public int SkillMillis = 5000, AlmsMillis = 3000, AlmsGold = 1000;
        // The bonus tiers' awards and the first tier's prize rows [item, count] (a tier pays its number times the count).
        public const int BonusKills = 5, LaBaMax = 9999;
        public int LaBaFish = Boss;
        public static readonly int[] LaBaArenas = { 1002, 1003, 1022 };
        // A player who killed a LaBa fish → the gold of his pull (0 before the pull).
        readonly Dictionary<Account, long> laBaPulls = new Dictionary<Account, long>();
        public static readonly int[] BonusAwards = { 1000, 5000 };
        public static readonly int[,] BonusItems = { { 4001, 1 }, { 4011, 2 }, { 4021, 1 }, { 4022, 1 }, { 4031, 2 }, { 5005, 1 } };
        // Warhead skill → the bag item it takes (FSkill.json consume).
        public static readonly Dictionary<int, int> WarheadItems = new Dictionary<int, int> { { 10700, 4031 }, { 10701, 4032 }, { 10702, 4033 }, { 10704, 4034 } };

        partial void AddFishExtrasHandlers()
        {
            // FISH_SKILL: a use of a skill with uses left; its effect, by the skill's type (its id less 10000), on the sender's
            // cannon or on the fish the request names (freeze), comes to all in the room, and its end in FISH_SKILL_EFFECTs after SkillMillis.
            GameHandlers[MesOpcode.FISH_SKILL] = (s, p) =>
            {
                var ss = p.Read<ShowSkill>();
                Room r = s.Account == null ? null : RoomOf(s.Account);
                if (r == null || !UseSkill(s, MesOpcode.FISH_SKILL, ss.skillId)) return;
                int type = ss.skillId - 10000, id = ss.senderId = s.Account.Id;
                AttribType attrib = type == 3 ? AttribType.Furied : type == 5 ? AttribType.Locked
                    : type == 7 ? AttribType.SendBulletNum : AttribType.MoveSpeedPercent;
                if (type != 6) ss.effect.Add(new ShowSkillEffect { objActorId = id });
                foreach (ShowSkillEffect e in ss.effect)
                {
                    e.action = 1;
                    e.skillId = ss.skillId;
                    e.attribChange = new ShowAttrib { type = attrib, valueNew = type == 7 ? 2 : type == 6 ? 0 : 1 };
                }
                ToRoom(r, MesOpcode.FISH_SKILL, ss);
                var ends = ss.effect.Select(e => new ShowSkillEffect { objActorId = e.objActorId, skillId = e.skillId,
                    attribChange = new ShowAttrib { type = attrib, valueNew = type == 7 ? 1 : type == 6 ? 100 : 0 } }).ToList();
                Later(SkillMillis, () => { foreach (ShowSkillEffect e in ends) ToRoom(r, MesOpcode.FISH_SKILL_EFFECT, e); });
            };
            // FISH_SKILL_SUMMON: a fish of the first kind comes on road 1 for all in the room.
            GameHandlers[MesOpcode.FISH_SKILL_SUMMON] = (s, p) =>
            {
                var ss = p.Read<ShowSkillSummon>();
                Room r = s.Account == null ? null : RoomOf(s.Account);
                if (r == null || !UseSkill(s, MesOpcode.FISH_SKILL_SUMMON, ss.skillId)) return;
                ss.senderId = s.Account.Id;
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                var m = new ShowMonster { id = r.NextFish++, tmplId = 1, roadId = 1, birthTime = now, moveSpeed = 100 };
                r.Fish[m.id] = m;
                ss.monster = new ShowActor { id = m.id, monster = m };
                ToRoom(r, MesOpcode.FISH_SKILL_SUMMON, ss);
            };

            // FISH_SKILL_KILL: a warhead (SkillKill).
            GameHandlers[MesOpcode.FISH_SKILL_KILL] = (s, p) =>
            {
                var ssk = p.Read<ShowSkillKill>();
                SkillKill(s, MesOpcode.FISH_SKILL_KILL, ssk.skillId, ssk.monster.monsterId);
            };
            // BAG_CHANGE_EQUIP: the cannon named, when the bag holds it, becomes the player's weapon.
            GameHandlers[MesOpcode.BAG_CHANGE_EQUIP] = (s, p) =>
            {
                Account a = s.Account;
                int id = p.Read<CommonData>().intNum;
                if (a == null || !Has(a.Player, id, 1)) return;
                a.Player.fish.weaponId = id;
                Push(a, 0, Module.Fish);
            };
            // A shot that leaves the player with less gold than the lowest bet starts his relief-gold wait (room side of J29).
            Action<Session, Packet> fire = GameHandlers[MesOpcode.FISH_SYN_SHELL];
            GameHandlers[MesOpcode.FISH_SYN_SHELL] = (s, p) =>
            {
                fire(s, p);
                Account a = s.Account;
                if (a == null || a.Player.basic.gameMoney >= BetRates[1] || a.Player.fish.almsableTime > 0) return;
                a.Player.fish.almsableTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + AlmsMillis;
                Push(a, 0, Module.Fish);
            };
            // GET_ALMS in a room: once the wait is over, AlmsGold for a player still short of the lowest bet.
            GameHandlers[MesOpcode.GET_ALMS] = (s, p) =>
            {
                Account a = s.Account;
                long at = a == null ? 0 : a.Player.fish.almsableTime;
                if (at == 0 || at > DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() || a.Player.basic.gameMoney >= BetRates[1])
                {
                    s.SendError(MesOpcode.GET_ALMS, 1);
                    return;
                }
                a.Player.fish.almsableTime = 0;
                a.Player.basic.gameMoney += AlmsGold;
                var award = new ShowMonsterAward();
                award.item.Add(new ShowItem { tmplId = 1003, num = AlmsGold });
                s.Send(MesOpcode.GET_ALMS, award);
                Push(a, 0, Module.Basic, Module.Fish);
            };
            // LABA_PULL: the slot's four digits, a number up to LaBaMax, are the gold the pull will pay.
            GameHandlers[MesOpcode.LABA_PULL] = (s, p) =>
            {
                Account a = s.Account;
                if (a == null || !laBaPulls.ContainsKey(a)) return;
                laBaPulls[a] = Random.Shared.Next(1, LaBaMax + 1);
                s.Send(MesOpcode.LABA_PULL, new CommonData { intNum = (int)laBaPulls[a] });
            };
            // LABA_GETAWARD: the pulled gold is paid, and all in the room see [player, award].
            GameHandlers[MesOpcode.LABA_GETAWARD] = (s, p) =>
            {
                Account a = s.Account;
                Room r = a == null ? null : RoomOf(a);
                long gold;
                if (r == null || !laBaPulls.TryGetValue(a, out gold) || gold == 0) return;
                laBaPulls.Remove(a);
                a.Player.basic.gameMoney += gold;
                var cd = new CommonData();
                cd.longNums.Add(a.Id);
                cd.longNums.Add(gold);
                ToRoom(r, MesOpcode.LABA_GETAWARD, cd);
                Push(a, 0, Module.Basic);
            };
            // FISH_BONUS: after BonusKills kills, the highest tier (FBonusData.json) the pool reaches is drawn: the param is the
            // prize row won, its item goes to the bag, and the tier's award leaves the pool.
            GameHandlers[MesOpcode.FISH_BONUS] = (s, p) =>
            {
                Account a = s.Account;
                ShowAwardPool pool = a == null ? null : a.Player.awardPool;
                int tier = pool == null || pool.killTimes < BonusKills ? -1 : Array.FindLastIndex(BonusAwards, x => x <= pool.pool);
                if (tier < 0)
                {
                    s.SendError(MesOpcode.FISH_BONUS, 76);
                    return;
                }
                int row = Random.Shared.Next(BonusItems.Length / 2);
                pool.pool -= BonusAwards[tier];
                pool.killTimes = 0;
                AddItem(a.Player, BonusItems[row, 0], BonusItems[row, 1] * (tier + 1));
                s.Send(MesOpcode.FISH_BONUS, null, (short)row);
                Push(a, 0, Module.AwardPool, Module.Bag);
            };
            // BAG_UNLOCK_BET: the next bet level for its gems; the push's cause (FISH_RESET) has the cannon take up its new top bet.
            GameHandlers[MesOpcode.BAG_UNLOCK_BET] = (s, p) =>
            {
                Account a = s.Account;
                if (a == null) return;
                int next = a.Player.fish.rateMaxId + 1;
                if (next >= UnlockGems.Length || a.Player.basic.realMoney < UnlockGems[next])
                {
                    s.SendError(MesOpcode.BAG_UNLOCK_BET, 33);
                    return;
                }
                a.Player.basic.realMoney -= UnlockGems[next];
                a.Player.fish.rateMaxId = next;
                Push(a, MesOpcode.FISH_RESET, Module.Basic, Module.Fish);
            };
        }

        // A kill counts in the player's bonus pool and the gold it paid goes into it (and into his match's score, Match.cs);
        // in the LaBa arenas the LaBaFish dies with the LaBa die type (7), and its killer may pull the slot once.
        partial void Killed(Room r, Account a, ShowMonster m, long gold, ShowMonsterAward ma)
        {
            MatchKill(r, a, gold);
            a.Player.awardPool.killTimes++;
            a.Player.awardPool.pool += (int)gold;
            if (m.tmplId == LaBaFish && LaBaArenas.Contains(r.Arena))
            {
                ma.dieType = 7;
                laBaPulls[a] = 0;
            }
            TaskKilled(r, a, m);
        }

        // What a kill counts for the room's tasks.
        partial void TaskKilled(Room r, Account a, ShowMonster m);

        // Takes one use of the player's skill, or refuses it with an error when none is left.
        bool UseSkill(Session s, short op, int skillId)
        {
            CommonData sk = s.Account.Player.skills.skill.FirstOrDefault(k => k.intNum == skillId);
            if (sk == null || sk.intNums[1] < 1)
            {
                s.SendError(op, 30);
                return false;
            }
            sk.intNums[1]--;
            Push(s.Account, 0, Module.Skills);
            return true;
        }

        void ToRoom<T>(Room r, short op, T body)
        {
            foreach (Account a in r.Players.Where(a => a.Game != null)) a.Game.Send(op, body);
        }
    }
}
