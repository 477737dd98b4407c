// Stand-in game server: the room's lock target and kill skills (the rest of J47 and J48). A cannon's new lock target is
// passed on to the others in the room; a kill skill, a warhead in the classic rooms or the cannon's shot at a fish in the
// kill arenas (type 10), takes its bag item and kills the fish, paying its rate times the bet.
using System.Collections.Generic;
using System.Linq;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        // The arenas of type 10 (FArenaData.json), where a click on a fish uses the skill picked on the skill bar.
        public static readonly int[] KillArenas = { 1024 };

        partial void AddSkillHandlers()
        {
            // FISH_SKILL_LOCK: a barrel of the sender's cannon took a new target. Only the others hear of it: the sender's
            // client, told of its own target, would set it again and so send it again.
            GameHandlers[MesOpcode.FISH_SKILL_LOCK] = (s, p) =>
            {
                Account a = s.Account;
                Room r = a == null ? null : RoomOf(a);
                if (r == null) return;
                var cl = p.Read<ShowChangeLock>();
                cl.senderId = a.Id;
                foreach (Account o in r.Players.Where(o => o != a && o.Game != null)) o.Game.Send(MesOpcode.FISH_SKILL_LOCK, cl);
            };
            // FISH_SKILL_KILL_DT: [skill, fish] from a kill arena (SkillKill).
            GameHandlers[MesOpcode.FISH_SKILL_KILL_DT] = (s, p) =>
            {
                List<int> req = p.Read<CommonData>().intNums;
                if (req.Count > 1) SkillKill(s, MesOpcode.FISH_SKILL_KILL_DT, req[0], req[1]);
            };
        }

        // A kill skill takes one of its items (WarheadItems) and kills the fish named, or with none named the room's richest
        // fish, for its rate times the bet; all in the room see it under the opcode asked.
        void SkillKill(Session s, short op, int skillId, int monsterId)
        {
            Account a = s.Account;
            Room r = a == null ? null : RoomOf(a);
            int item;
            ShowMonster m;
            if (r == null || !WarheadItems.TryGetValue(skillId, out item) || !Take(a.Player, item, 1))
            {
                s.SendError(op, 30);
                return;
            }
            if (!r.Fish.TryGetValue(monsterId, out m)) m = r.Fish.Values.OrderByDescending(f => FishRates[f.tmplId]).FirstOrDefault();
            var ssk = new ShowSkillKill { senderId = a.Id, skillId = skillId };
            ssk.monster = m == null ? new ShowMonsterAward() : Kill(r, a, m, BetRates[a.Player.fish.rateCurId]);
            ToRoom(r, op, ssk);
            Push(a, 0, Module.Basic, Module.Bag, Module.AwardPool);
        }

        // In a kill arena the skill bar holds the kill skills, each used for its bag item (state 2).
        static ShowSkills KillSkills()
        {
            var ss = new ShowSkills();
            foreach (int id in WarheadItems.Keys) ss.skill.Add(new CommonData { intNum = id, intNums = { 2, 0 } });
            return ss;
        }
    }
}
