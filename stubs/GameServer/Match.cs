// Stand-in game server: the match arenas (FArenaData types 2 and 3, the two cards of the hall's match window). In such a
// room a player signs up (FISH_SIGN_UP): his first match is free, a replay costs ReplayPrice in the arena's currency. A
// match lasts MatchMillis, and the gold his kills pay meanwhile is its score (ShowFish.score). At its end he gets his
// report (FISH_AEWNA_ACCOUNT; its award is that gold, paid already) with the ranking: the players in the room who played
// there, by their best score. (The quick matches' ranking window, FISH_GAME_OVER, is not sent: no quick room is reached.) FISH_GETI_BIG_AEWNA_INFO tells his best and its rank, the
// sum of his scores as the week's (the stand-in runs no weeks or days), the room's highest sum as the week's champion,
// and the ranking.
using System;
using System.Collections.Generic;
using System.Linq;
using com.galvolor.plat.model.show;

namespace GameServer
{
    public sealed partial class Server
    {
        // Match arena → the currency of its replay (1004 gems, 1005 gold, as their windows show the price).
        public static readonly Dictionary<int, int> MatchArenas = new Dictionary<int, int> { { 1004, Gems }, { 1005, Gold } };
        public static readonly Dictionary<int, long> ReplayPrice = new Dictionary<int, long> { { Gems, 10 }, { Gold, 10000 } };
        // The award the sign-up window lists for the week's first place ("rank:item:count", a row for each FArenaData.rankAward
        // entry, the last rank first); shown only, as no week ends.
        public const string WeekAward = "1:1002:100";
        public int MatchMillis = 180000;
        // Arena → player → the scores of his matches there.
        readonly Dictionary<int, Dictionary<Account, List<long>>> matchScores = new Dictionary<int, Dictionary<Account, List<long>>>();

        partial void AddMatchHandlers()
        {
            GameHandlers[MesOpcode.FISH_GETI_BIG_AEWNA_INFO] = (s, p) =>
            {
                Account a = s.Account;
                Room r = a == null ? null : RoomOf(a);
                if (r == null || !MatchArenas.ContainsKey(r.Arena)) return;
                List<Account> ranked = MatchRanking(r);
                Account champion = ranked.OrderByDescending(o => MatchScores(r.Arena, o).Sum()).FirstOrDefault();
                var info = new ShowBigArenaInfo { arenaId = r.Arena, todayScore = BestMatch(r.Arena, a), todayRank = ranked.IndexOf(a) + 1,
                    weekScore = MatchScores(r.Arena, a).Sum(), rankTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                    replayRealMoney = (int)ReplayPrice[MatchArenas[r.Arena]], weekRankAward = WeekAward };
                info.weekBestPlayer = champion == null ? new ShowRankPlayer { name = "" }
                    : new ShowRankPlayer { id = champion.Id, name = champion.Player.basic.name, score = MatchScores(r.Arena, champion).Sum() };
                foreach (Account o in ranked) info.ranks.Add(new ShowRankPlayer { id = o.Id, name = o.Player.basic.name, score = BestMatch(r.Arena, o) });
                s.Send(MesOpcode.FISH_GETI_BIG_AEWNA_INFO, info);
            };
            // FISH_SIGN_UP (from the sign-up window or the report's replay): a player not in a match starts one.
            GameHandlers[MesOpcode.FISH_SIGN_UP] = (s, p) =>
            {
                Account a = s.Account;
                Room r = a == null ? null : RoomOf(a);
                int currency;
                if (r == null || !MatchArenas.TryGetValue(r.Arena, out currency) || a.Player.fish.isSigned
                    || a.Player.fish.todayTimes > 0 && !Pay(a.Player, currency, ReplayPrice[currency]))
                {
                    s.SendError(MesOpcode.FISH_SIGN_UP, 1);
                    return;
                }
                a.Player.fish.isSigned = true;
                a.Player.fish.score = 0;
                s.Send(MesOpcode.FISH_SIGN_UP, null);
                Push(a, 0, Module.Basic, Module.Fish);
                int arena = r.Arena;
                Later(MatchMillis, () => EndMatch(a, arena));
            };
        }

        // A kill in a match arena counts in the score of the killer's match.
        void MatchKill(Room r, Account a, long gold)
        {
            if (!a.Player.fish.isSigned || !MatchArenas.ContainsKey(r.Arena)) return;
            a.Player.fish.score += gold;
            Push(a, 0, Module.Fish);
        }

        // The match's score is kept; a player still in the arena's room gets his report.
        void EndMatch(Account a, int arena)
        {
            ShowFish f = a.Player.fish;
            f.isSigned = false;
            f.todayTimes++;
            MatchScores(arena, a).Add(f.score);
            Push(a, 0, Module.Fish);
            Room r = RoomOf(a);
            if (r == null || r.Arena != arena || a.Game == null) return;
            List<Account> ranked = MatchRanking(r);
            var report = new ShowGameReport { arenaId = arena, scoreBase = f.score, scoreTotal = f.score, curRank = ranked.IndexOf(a) + 1,
                replayRealMoney = (int)ReplayPrice[MatchArenas[arena]], awardItem = new ShowItem { tmplId = Gold, num = f.score } };
            foreach (Account o in ranked)
                report.rankPlayer.Add(new ShowPlayerReport { id = o.Id, name = o.Player.basic.name, score = BestMatch(arena, o), gameMoney = BestMatch(arena, o),
                    rank = report.rankPlayer.Count + 1 });
            a.Game.Send(MesOpcode.FISH_AEWNA_ACCOUNT, report);
        }

        // The players in the room who played a match in its arena, the best score first.
        List<Account> MatchRanking(Room r)
        {
            return r.Players.Where(o => MatchScores(r.Arena, o).Count > 0).OrderByDescending(o => BestMatch(r.Arena, o)).ToList();
        }

        List<long> MatchScores(int arena, Account a)
        {
            Dictionary<Account, List<long>> byPlayer;
            if (!matchScores.TryGetValue(arena, out byPlayer)) matchScores[arena] = byPlayer = new Dictionary<Account, List<long>>();
            List<long> scores;
            if (!byPlayer.TryGetValue(a, out scores)) byPlayer[a] = scores = new List<long>();
            return scores;
        }

        long BestMatch(int arena, Account a)
        {
            List<long> scores = MatchScores(arena, a);
            return scores.Count == 0 ? 0 : scores.Max();
        }
    }
}
