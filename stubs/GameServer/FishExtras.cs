// Stand-in game server: the fishing room's extras (bet unlock, skills, warheads, cannon skin, relief gold, bonus draw,
// LaBa, newbie task and scratch card, reward race, match arenas), each by the plainest rule that fits the client.
using System;
using System.Linq;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        // Bet level → its unlock price in gems, as in FBetLvData.json (levels past the last one are forged in the hall).
        public static readonly int[] UnlockGems = { 0, 2, 4, 10, 20, 40, 100, 200 };

        partial void AddFishExtrasHandlers()
        {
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
    }
}
