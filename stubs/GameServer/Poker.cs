// Stand-in game server: the three-card poker table on a game listener of its own (PokerPort). The hall hands
// out its address on the non-fish token request; a round timer runs the states bet → deal → draw → rest, deals
// a shuffled deck to the banker and the four desktops, ranks each desktop's three cards against the banker's,
// pays or takes the bets and pushes what the table shows.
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
        public const int Desks = 4, Seats = 6, RankSeats = 3;
        public const long SystemBank = 100000000;
        public int PokerPort;
        public readonly Dictionary<short, Action<Session, Packet>> PokerHandlers = new Dictionary<short, Action<Session, Packet>>();
        // Seconds of the states 1 bet, 2 deal, 3 draw, 4 rest.
        public int[] PokerSeconds = { 10, 2, 8, 3 };
        public int BankerThreshold = 5000;
        public long FollowThreshold = 2000;
        public readonly PokerTable Table = new PokerTable();
        Timer pokerTimer;

        public sealed class PokerTable
        {
            public int State = 1;
            public DateTime Until;
            public long Pool = 1000000;
            public readonly Dictionary<Account, Session> Players = new Dictionary<Account, Session>();
            public readonly Account[] Seats = new Account[Server.Seats];
            public readonly Dictionary<Account, long[]> Bets = new Dictionary<Account, long[]>();
            public readonly long[] DeskTotals = new long[Desks];
            public Account Banker;
            public bool BankerLeaving;
            public readonly List<Account> BankerQueue = new List<Account>();
            public readonly Dictionary<Account, long> Followers = new Dictionary<Account, long>();
            public readonly string[] Trend = { "", "", "", "" };
            public ShowResume LastFirst;
        }

        partial void AddPokerHandlers()
        {
            // The poker table's token points at its own port; other games' go on as the fishing rooms answer them.
            Action<Session, Packet> otherGames = HallHandlers[MesOpcode.GET_ROOM_TOKEN_Mini_GAME];
            HallHandlers[MesOpcode.GET_ROOM_TOKEN_Mini_GAME] = (s, p) =>
            {
                var cd = p.Read<CommonData>();
                if (cd.intNums[0] != MesOpcode.FGF_GOLD_FLOWER) { otherGames(s, p); return; }
                if (s.Account == null) return;
                var r = new CommonData();
                r.intNums.AddRange(new[] { cd.intNums.Count > 1 ? cd.intNums[1] : 0, 1 });
                r.strs.AddRange(new[] { "127.0.0.1:" + PokerPort, s.Account.Token });
                s.Send(MesOpcode.GET_ROOM_TOKEN_Mini_GAME, r);
            };
            foreach (short op in new[] { MesOpcode.HEARTBEAT, MesOpcode.GET_SERVER_TIME }) PokerHandlers[op] = HallHandlers[op];
            PokerHandlers[MesOpcode.PLAYER_EXIT] = (s, p) => { LeaveTable(s.Account); Leave(s); };
            PokerHandlers[MesOpcode.ENTER_ROOM] = (s, p) =>
            {
                var cd = p.Read<CommonData>();
                Account a = Store.ById(cd.intNums[0]);
                if (a == null || a.Token != cd.str) { s.SendError(MesOpcode.ENTER_ROOM, 1); return; }
                s.Account = a;
                a.Game = s;
                Table.Players[a] = s;
                if (pokerTimer == null)
                {
                    Table.Until = DateTime.UtcNow.AddSeconds(PokerSeconds[0]);
                    pokerTimer = new Timer(_ => { lock (sync) if (!stopped) PokerTick(); }, null, 200, 200);
                }
                s.Send(MesOpcode.ENTER_ROOM, new CommonData());
            };
            // 0x1222: back to the hall with the hall's address and the login token.
            PokerHandlers[MesOpcode.FISH_EXIT_ROOM] = (s, p) =>
            {
                Account a = s.Account;
                if (a == null) return;
                LeaveTable(a);
                var r = new CommonData();
                r.strs.AddRange(new[] { "127.0.0.1:" + HallPort, a.Token });
                s.Send(MesOpcode.FISH_EXIT_ROOM, r);
                Leave(s);
            };
            Poker(MesOpcode.FGF_INIT_GAME, (s, a, p) =>
            {
                var g = Game(true);
                g.stateTime = Remaining();
                g.playerList.AddRange(Enumerable.Range(0, Seats).Where(i => Table.Seats[i] != null).Select(i => Actor(Table.Seats[i])));
                g.specialSeat.AddRange(Ranking());
                g.playerBet.AddRange(Table.Bets.TryGetValue(a, out long[] b) ? b : new long[Desks]);
                s.Send(MesOpcode.FGF_INIT_GAME, g);
            });
            Poker(MesOpcode.FGF_PLAYER_SET, (s, a, p) =>
            {
                int seat = p.Read<CommonData>().intNum;
                if (seat < 1 || seat > Seats || Table.Seats[seat - 1] != null || Array.IndexOf(Table.Seats, a) >= 0)
                { s.SendError(MesOpcode.FGF_PLAYER_SET, 1); return; }
                Table.Seats[seat - 1] = a;
                ToTable(MesOpcode.FGF_OTHER_PLAYER_SET, Actor(a));
            });
            Poker(MesOpcode.FGF_PLAYER_BET, (s, a, p) =>
            {
                var cd = p.Read<CommonData>();
                int desk = (int)cd.longNums[0] - 1;
                long chip = cd.longNums[1];
                if (Table.State != 1 || a == Table.Banker || Table.Followers.ContainsKey(a) || desk < 0 || desk >= Desks
                    || chip <= 0 || chip > a.Player.basic.gameMoney)
                { s.SendError(MesOpcode.FGF_PLAYER_BET, 1); return; }
                if (!Table.Bets.TryGetValue(a, out long[] mine)) Table.Bets[a] = mine = new long[Desks];
                mine[desk] += chip;
                Table.DeskTotals[desk] += chip;
                AddGold(a, -chip);
                var r = new CommonData();
                r.longNums.AddRange(new[] { Array.IndexOf(Table.Seats, a) + 1, chip, desk + 1, a.Id, Table.DeskTotals[desk], mine[desk] });
                ToTable(MesOpcode.FGF_SET_PLAYER_BAT, r);
            });
            Poker(MesOpcode.FGF_REQUEST_BANKER_LIST, (s, a, p) => s.Send(MesOpcode.FGF_REQUEST_BANKER_LIST, Game(false)));
            // 0x1D14: iN 0 queues for the bank (enough gold), iN 1 leaves the queue or, for the banker, the bank after the round.
            Poker(MesOpcode.FGF_BANKER, (s, a, p) =>
            {
                var cd = p.Read<CommonData>();
                if (cd.intNum == 0)
                {
                    if (a.Player.basic.gameMoney < BankerThreshold || a == Table.Banker || Table.BankerQueue.Contains(a) || Table.Followers.ContainsKey(a))
                    { s.SendError(MesOpcode.FGF_BANKER, 1); return; }
                    Table.BankerQueue.Add(a);
                    SetMakers(a, 3);
                }
                else if (a == Table.Banker) Table.BankerLeaving = true;
                else if (Table.BankerQueue.Remove(a)) SetMakers(a, 0);
                s.Send(MesOpcode.FGF_BANKER, new CommonData());
            });
            Poker(MesOpcode.FGF_FOLLOW_BANKER_LIST, (s, a, p) => s.Send(MesOpcode.FGF_FOLLOW_BANKER_LIST, Game(false)));
            // 0x1D1F: iN 0 follows the banker with lN gold at stake, iN 1 stops following.
            Poker(MesOpcode.FGF_FOLLOW_BANKER, (s, a, p) =>
            {
                var cd = p.Read<CommonData>();
                if (cd.intNum == 0)
                {
                    if (cd.longNum < FollowThreshold || cd.longNum > a.Player.basic.gameMoney || a == Table.Banker
                        || Table.BankerQueue.Contains(a) || Table.Followers.ContainsKey(a) || Table.Bets.ContainsKey(a))
                    { s.SendError(MesOpcode.FGF_FOLLOW_BANKER, 1); return; }
                    Table.Followers[a] = cd.longNum;
                    SetMakers(a, 4);
                }
                else if (Table.Followers.Remove(a)) SetMakers(a, 0);
                s.Send(MesOpcode.FGF_FOLLOW_BANKER, Game(false));
                ToTable(MesOpcode.FGF_UPDATA_FOLLOW_BANKER_LIST, Game(false));
            });
            // 0x1D11: a text goes to everyone at the table. The table and its chat window each send it once without a
            // body on opening; that asks for nothing (an answer to each would show twice).
            Poker(MesOpcode.FGF_MACHINE_SENDCHAT, (s, a, p) =>
            {
                if (p.Body.Length == 0) return;
                var r = new CommonData { intNum = a.Player.basic.lv };
                r.strs.AddRange(new[] { p.Read<CommonData>().str, a.Player.basic.name });
                ToTable(MesOpcode.FGF_MACHINE_SENDCHAT, r);
            });
            Poker(MesOpcode.FGF_FOLLOW_PLAYER, (s, a, p) =>
            {
                var r = new ShowResumeList();
                r.resumeList.AddRange(Table.Players.Keys.Select(x => Resume(x, 0)));
                s.Send(MesOpcode.FGF_FOLLOW_PLAYER, r);
            });
            Poker(MesOpcode.FGF_POOL_INFO, (s, a, p) => s.Send(MesOpcode.FGF_POOL_INFO, new ShowGflowerPoolMsg { pool = Table.Pool, lastFirst = Table.LastFirst }));
            Poker(MesOpcode.FGF_RECORD, (s, a, p) =>
            {
                var r = new CommonData();
                r.strs.AddRange(Table.Trend);
                s.Send(MesOpcode.FGF_RECORD, r);
            });
        }

        void Poker(short op, Action<Session, Account, Packet> h)
        {
            PokerHandlers[op] = (s, p) => { if (s.Account != null && Table.Players.ContainsKey(s.Account)) h(s, s.Account, p); };
        }

        void ToTable(short op, object body)
        {
            foreach (var s in Table.Players.Values) s.Send(op, body);
        }

        void AddGold(Account a, long n)
        {
            a.Player.basic.gameMoney += n;
            a.Player.gflower.gameMoney = a.Player.basic.gameMoney;
            Push(a, 0, Module.Basic, Module.Gflower);
        }

        void SetMakers(Account a, int type)
        {
            a.Player.gflower.makersType = type;
            Push(a, 0, Module.Gflower);
        }

        int Remaining() { return Math.Max(0, (int)Math.Ceiling((Table.Until - DateTime.UtcNow).TotalSeconds)); }

        ShowGflowerActor Actor(Account a)
        {
            if (a == null) return new ShowGflowerActor { id = 0, name = "系统庄家", gameMoney = SystemBank };
            return new ShowGflowerActor { id = a.Id, seatId = Array.IndexOf(Table.Seats, a) + 1, gameMoney = a.Player.basic.gameMoney,
                vipLv = a.Player.mall.vip, player = a.Player, name = a.Player.basic.name };
        }

        ShowResume Resume(Account a, long profit)
        {
            return new ShowResume { id = a.Id, nickname = a.Player.basic.name, vip = a.Player.mall.vip, photo = a.Player.info.avatar,
                money = a.Player.basic.gameMoney, profit = profit };
        }

        // The richest players at the table, for the ranking seats: all of them or none.
        List<ShowResume> Ranking()
        {
            var r = Table.Players.Keys.OrderByDescending(a => a.Player.basic.gameMoney).Take(RankSeats).Select(a => Resume(a, 0)).ToList();
            return r.Count == RankSeats ? r : new List<ShowResume>();
        }

        ShowGflowerGame Game(bool full)
        {
            var g = new ShowGflowerGame { state = Table.State, pool = Table.Pool, withMoney = Table.Followers.Values.Sum() };
            g.makersList.Add(Actor(Table.Banker));
            g.makersList.AddRange(Table.BankerQueue.Select(Actor));
            g.withMakersList.AddRange(Table.Followers.Keys.Select(Actor));
            if (full) { g.makersThreshold = BankerThreshold; g.withMakersThreshold = FollowThreshold; }
            return g;
        }

        void LeaveTable(Account a)
        {
            if (a == null || !Table.Players.Remove(a)) return;
            int seat = Array.IndexOf(Table.Seats, a);
            if (seat >= 0)
            {
                Table.Seats[seat] = null;
                ToTable(MesOpcode.FGF_SET_PLAYER_LEAVE, new ShowGflowerActor { id = a.Id, seatId = seat + 1 });
            }
            if (Table.BankerQueue.Remove(a) || Table.Followers.Remove(a)) a.Player.gflower.makersType = 0;
        }

        void PokerTick()
        {
            foreach (var a in Table.Players.Where(x => x.Key.Game != x.Value).Select(x => x.Key).ToList()) LeaveTable(a);
            if (DateTime.UtcNow < Table.Until) return;
            Table.State = Table.State % 4 + 1;
            Table.Until = DateTime.UtcNow.AddSeconds(PokerSeconds[Table.State - 1]);
            if (Table.State == 1) NewRound();
            ToTable(MesOpcode.FGF_UPDATE_STATE, new ShowGflowerGame { state = Table.State, stateTime = PokerSeconds[Table.State - 1], pool = Table.Pool });
            if (Table.State == 3) Draw();
        }

        // A new round: bets cleared; the banker steps down when leaving or short of gold, and the queue's first takes over.
        void NewRound()
        {
            Table.Bets.Clear();
            Array.Clear(Table.DeskTotals, 0, Desks);
            Account b = Table.Banker;
            if (b != null && !Table.BankerLeaving && b.Player.basic.gameMoney >= BankerThreshold && Table.Players.ContainsKey(b)) return;
            if (b == null && Table.BankerQueue.Count == 0) return;
            if (b != null) SetMakers(b, 0);
            Table.BankerLeaving = false;
            Table.Banker = Table.BankerQueue.FirstOrDefault();
            if (Table.Banker != null) { Table.BankerQueue.RemoveAt(0); SetMakers(Table.Banker, 2); }
            ToTable(MesOpcode.FGF_PLAYER_BECOME_BANKER, Actor(Table.Banker));
        }

        // The draw: a shuffled deck, three cards to each desktop and the banker (last); a desktop beats the banker only
        // with a higher hand. Winning bets are paid back double; lost bets go to the banker, a tenth of them to the pool.
        // A winning three of a kind opens half the pool to that desktop's bettors.
        void Draw()
        {
            var rnd = new Random();
            int[] deck = Enumerable.Range(0, 52).OrderBy(_ => rnd.Next()).ToArray();
            var hands = Enumerable.Range(0, Desks + 1).Select(i => deck.Skip(i * 3).Take(3).ToArray()).ToArray();
            long bankerHand = HandScore(hands[Desks]);
            var card = new ShowCard { type = 1 };
            var net = Table.Bets.Keys.ToDictionary(a => a, a => 0L);
            long bankerNet = 0, lost = 0;
            for (int d = 0; d <= Desks; d++)
            {
                long score = HandScore(hands[d]);
                var bet = new ShowBet { seat = d + 1, cardType = (int)(score >> 20), isWin = d < Desks && score > bankerHand, betSum = d < Desks ? Table.DeskTotals[d] : 0 };
                bet.card.AddRange(hands[d]);
                card.bet.Add(bet);
                if (d == Desks) break;
                Table.Trend[d] = (Table.Trend[d] + (bet.isWin ? "2" : "1")).Substring(Math.Max(0, Table.Trend[d].Length - 19));
                long poolOpen = bet.isWin && bet.cardType == 6 && bet.betSum > 0 ? Table.Pool / 2 : 0;
                if (poolOpen > 0) { card.type = 2; card.poolOpenMoney += poolOpen; Table.Pool -= poolOpen; }
                foreach (var e in Table.Bets.Where(e => e.Value[d] > 0))
                {
                    long stake = e.Value[d], won = bet.isWin ? stake + poolOpen * stake / bet.betSum : -stake;
                    net[e.Key] += won;
                    if (bet.isWin)
                    {
                        AddGoldQuiet(e.Key, stake + won);
                        bankerNet -= stake;
                        int seat = Array.IndexOf(Table.Seats, e.Key);
                        if (seat >= 0) bet.playerBet.Add(new ShowItem { resourceId = seat + 1, num = stake, id = e.Key.Id });
                    }
                    else { bankerNet += stake; lost += stake; }
                }
            }
            Table.Pool += lost / 10;
            bankerNet -= lost / 10;
            // Followers share the banker's result by their stake beside the banker's own gold.
            long bankerStake = Table.Banker == null ? SystemBank : Math.Max(1, Table.Banker.Player.basic.gameMoney);
            long total = bankerStake + Table.Followers.Values.Sum();
            foreach (var f in Table.Followers) { long part = bankerNet * f.Value / total; net[f.Key] = part; AddGoldQuiet(f.Key, part); }
            if (Table.Banker != null) { net[Table.Banker] = bankerNet * bankerStake / total; AddGoldQuiet(Table.Banker, net[Table.Banker]); }
            var winners = net.Where(e => e.Value > 0).OrderByDescending(e => e.Value).Select(e => Resume(e.Key, e.Value)).ToList();
            card.winMost.AddRange(winners);
            card.winPlayerNum = winners.Count;
            card.pool = Table.Pool;
            if (winners.Count > 0) Table.LastFirst = winners[0];
            ToTable(MesOpcode.FGF_LOTTERY_DRAW, card);
            foreach (var a in net.Keys) Push(a, 0, Module.Basic, Module.Gflower);
            var rank = new ShowResumeList();
            rank.resumeList.AddRange(Ranking());
            ToTable(MesOpcode.FGF_RANKING, rank);
        }

        static void AddGoldQuiet(Account a, long n)
        {
            a.Player.basic.gameMoney += n;
            a.Player.gflower.gameMoney = a.Player.basic.gameMoney;
        }

        // A three-card hand as one number: type (1 high card, 2 pair, 3 straight, 4 flush, 5 straight flush, 6 three of a
        // kind) in the bits from 20 up, then the ranks (ace high; A-2-3 the lowest straight) from the deciding one down.
        public static long HandScore(int[] cards)
        {
            int[] v = cards.Select(c => c / 4 == 0 ? 14 : c / 4 + 1).OrderByDescending(x => x).ToArray();
            bool flush = cards.All(c => c % 4 == cards[0] % 4);
            if (v[0] == 14 && v[1] == 3 && v[2] == 2) v = new[] { 3, 2, 1 };
            bool straight = v[0] == v[1] + 1 && v[1] == v[2] + 1;
            int type = v[0] == v[2] ? 6 : straight && flush ? 5 : flush ? 4 : straight ? 3 : v[0] == v[1] || v[1] == v[2] ? 2 : 1;
            if (type == 2 && v[1] == v[2]) v = new[] { v[1], v[2], v[0] };
            return (long)type << 20 | (long)v[0] << 8 | (long)v[1] << 4 | (long)v[2];
        }
    }
}
