// Stand-in game server: the game rooms. The hall hands out a room token (fish 0x1413, other games 0x1411); the game
// socket takes the player in (ENTER_ROOM) and out (FISH_EXIT_ROOM, FISH_CHANGE_ROOM to the arena asked or the same).
// A fish room spawns fish groups on a timer, takes shots for the bet's rate and kills a fish on its HitsToKill-th hit,
// paying its rate times the bet. The classic cards' champions are the richest players.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed class Room
    {
        public int Id, Arena, GameId;
        public readonly Account[] Seats = new Account[4];
        public readonly Dictionary<int, ShowMonster> Fish = new Dictionary<int, ShowMonster>();
        public readonly Dictionary<int, int> Hits = new Dictionary<int, int>();
        public readonly Dictionary<int, long> Bullets = new Dictionary<int, long>();
        public int NextFish = 1, Spawns;
        public Timer Spawner;
        public IEnumerable<Account> Players { get { return Seats.Where(a => a != null); } }
        public int SeatOf(Account a) { return Array.IndexOf(Seats, a) + 1; }
    }

    public sealed partial class Server
    {
        public const int FishGame = 6400, MaxRoomPlayers = 4, QuickArena = 1001;
        // Fish template → award rate, as in FFishData.json; bet level → rate, as in FBetLvData.json.
        public static readonly Dictionary<int, int> FishRates = new Dictionary<int, int> { { 1, 2 }, { 2, 5 }, { 3, 10 }, { 4, 20 }, { Boss, 100 } };
        public static readonly int[] BetRates = { 0, 1, 2, 5, 10, 20, 50, 100, 1000, 2000, 5000 };
        public const int RoadTime = 14000, GroupSize = 3, Shapes = 1, Boss = 29, Kinds = 4;
        public int HitsToKill = 2, SpawnMillis = 3000, TideEvery = 20;
        public readonly List<Room> Rooms = new List<Room>();
        readonly Dictionary<string, Account> roomTokens = new Dictionary<string, Account>();
        int nextRoom = 1;

        partial void AddFishHandlers()
        {
            HallHandlers[MesOpcode.GET_ROOM_PEOPLENUMBER] = (s, p) =>
            {
                var cd = new CommonData();
                foreach (int arena in p.Read<CommonData>().intNums)
                    cd.intNums.Add(Rooms.Where(r => r.Arena == arena).Sum(r => r.Players.Count()));
                s.Send(MesOpcode.GET_ROOM_PEOPLENUMBER, cd);
            };
            HallHandlers[MesOpcode.GET_ROOM_RANKING] = (s, p) =>
            {
                var list = new ShowRankPlayerList();
                foreach (Account a in Store.Accounts.OrderByDescending(a => a.Player.basic.gameMoney).Take(3))
                    list.rank.Add(new ShowRankPlayer { id = a.Id, name = a.Player.basic.name, gameMoney = a.Player.basic.gameMoney });
                s.Send(MesOpcode.GET_ROOM_RANKING, list);
            };
            // [game, arena] → the arena's rooms and their players, one with a free seat among them.
            HallHandlers[MesOpcode.GET_ROOM_LIST] = (s, p) => s.Send(MesOpcode.GET_ROOM_LIST, RoomList(p.Read<CommonData>().intNums[1]));
            HallHandlers[MesOpcode.GET_ROOM_TOKEN_FISH] = (s, p) => RoomToken(s, MesOpcode.GET_ROOM_TOKEN_FISH, p.Read<CommonData>().intNums);
            HallHandlers[MesOpcode.GET_ROOM_TOKEN_Mini_GAME] = (s, p) => RoomToken(s, MesOpcode.GET_ROOM_TOKEN_Mini_GAME, p.Read<CommonData>().intNums);
            GameHandlers[MesOpcode.ENTER_ROOM] = EnterRoom;
            GameHandlers[MesOpcode.FISH_EXIT_ROOM] = (s, p) =>
            {
                Account a = s.Account;
                if (a == null) return;
                LeaveRoom(a);
                var cd = new CommonData();
                cd.strs.Add("127.0.0.1:" + HallPort);
                cd.strs.Add(a.Token);
                s.Send(MesOpcode.FISH_EXIT_ROOM, cd);
            };
            GameHandlers[MesOpcode.FISH_CHANGE_ROOM] = (s, p) =>
            {
                Account a = s.Account;
                Room old = a == null ? null : RoomOf(a);
                if (old == null) return;
                int arena = p.Read<CommonData>().intNum;
                arena = arena > 0 ? arena : old.Arena;
                LeaveRoom(a);
                s.Send(MesOpcode.FISH_CHANGE_ROOM, Token(a, old.GameId, arena, Rooms.FirstOrDefault(r => r != old && r.Arena == arena
                    && r.Players.Count() < MaxRoomPlayers) ?? NewRoom(old.GameId, arena)));
            };
            GameHandlers[MesOpcode.FISH_GET_ROOM_INFO] = (s, p) =>
            {
                Room r = s.Account == null ? null : RoomOf(s.Account);
                if (r == null) return;
                var sr = new ShowRoom { id = r.Id, state = RoomState.RoomPlaying };
                sr.actor.Add(Actor(r, s.Account, true));
                foreach (Account o in r.Players.Where(o => o != s.Account)) sr.actor.Add(Actor(r, o));
                foreach (ShowMonster m in r.Fish.Values) sr.actor.Add(new ShowActor { id = m.id, monster = m });
                s.Send(MesOpcode.FISH_GET_ROOM_INFO, sr);
            };
            GameHandlers[MesOpcode.FISH_CHANGE_RATE] = (s, p) =>
            {
                Account a = s.Account;
                int bet = p.Read<CommonData>().intNum;
                if (a == null || bet < 1 || bet > a.Player.fish.rateMaxId) return;
                a.Player.fish.rateCurId = bet;
                Push(a, 0, Module.Fish);
            };
            GameHandlers[MesOpcode.FISH_SYN_SHELL] = Fire;
            GameHandlers[MesOpcode.FISH_SHELL_HIT] = Hit;
            // The server keeps no count of live shells to bring in line with the client's.
            GameHandlers[MesOpcode.FISH_CLEAR_SHELL] = (s, p) => { };
        }

        public ShowArena RoomList(int arena)
        {
            if (!Rooms.Any(r => r.Arena == arena && r.Players.Count() < MaxRoomPlayers)) NewRoom(FishGame, arena);
            var sa = new ShowArena { id = arena };
            foreach (Room r in Rooms.Where(r => r.Arena == arena)) sa.room.Add(new ShowRoom { id = r.Id, playerNum = r.Players.Count() });
            return sa;
        }

        // 0x1413 / 0x1411: [game(, arena(, room))] → [arena, room] and [game address, token]; the quick start names no arena,
        // a room picked in the seat selection names its arena.
        void RoomToken(Session s, short op, List<int> req)
        {
            Account a = s.Account;
            if (a == null) return;
            int game = req[0], arena = req.Count > 1 ? req[1] : QuickArena;
            Room r = req.Count > 2 ? Rooms.FirstOrDefault(x => x.Id == req[2]) : null;
            r = r ?? Rooms.FirstOrDefault(x => x.GameId == game && x.Arena == arena && x.Players.Count() < MaxRoomPlayers) ?? NewRoom(game, arena);
            if (r.Players.Count() >= MaxRoomPlayers)
            {
                s.SendError(op, 1);
                return;
            }
            s.Send(op, Token(a, game, r.Arena, r));
        }

        CommonData Token(Account a, int game, int arena, Room r)
        {
            string token = Guid.NewGuid().ToString("N");
            roomTokens[token] = a;
            var cd = new CommonData();
            cd.intNums.Add(arena);
            cd.intNums.Add(r.Id);
            cd.strs.Add("127.0.0.1:" + GamePort);
            cd.strs.Add(token);
            return cd;
        }

        Room NewRoom(int game, int arena)
        {
            var r = new Room { Id = nextRoom++, Arena = arena, GameId = game };
            Rooms.Add(r);
            if (game == FishGame) r.Spawner = new Timer(_ => { lock (sync) Spawn(r); }, null, 500, SpawnMillis);
            return r;
        }

        public Room RoomOf(Account a) { return Rooms.FirstOrDefault(r => r.SeatOf(a) > 0); }

        // ENTER_ROOM: {token, [player, game, room]} → the player takes the first free seat; the others see him come.
        void EnterRoom(Session s, Packet p)
        {
            var cd = p.Read<CommonData>();
            Account a;
            Room r = cd.intNums.Count > 2 ? Rooms.FirstOrDefault(x => x.Id == cd.intNums[2]) : null;
            if (cd.str == null || !roomTokens.TryGetValue(cd.str, out a) || r == null || a.Id != cd.intNums[0])
            {
                s.SendError(MesOpcode.ENTER_ROOM, 1);
                return;
            }
            roomTokens.Remove(cd.str);
            LeaveRoom(a);
            int seat = Array.IndexOf(r.Seats, null);
            if (seat < 0)
            {
                s.SendError(MesOpcode.ENTER_ROOM, 1);
                return;
            }
            r.Seats[seat] = a;
            s.Account = a;
            a.Game = s;
            s.Send(MesOpcode.ENTER_ROOM, new CommonData());
            foreach (Account o in r.Players.Where(o => o != a && o.Game != null)) o.Game.Send(MesOpcode.FISH_PLAYER_ENTER, Actor(r, a));
        }

        void LeaveRoom(Account a)
        {
            Room r = RoomOf(a);
            if (r == null) return;
            r.Seats[r.SeatOf(a) - 1] = null;
            foreach (Account o in r.Players.Where(o => o.Game != null)) o.Game.Send(MesOpcode.FISH_PLAYER_LEAVE, new ShowActor { id = a.Id });
            if (r.Players.Any()) return;
            if (r.Spawner != null) r.Spawner.Dispose();
            Rooms.Remove(r);
        }

        // The player's own actor carries his whole record (the scene switch cleared it on the client).
        ShowActor Actor(Room r, Account a, bool whole = false)
        {
            ShowPlayer p = whole ? Store.Part(a.Player, Module.Basic, Module.Info, Module.Mall, Module.Bag, Module.Mailbox, Module.Fish,
                Module.AwardPool, Module.Tasks, Module.Skills, Module.Checkin, Module.Lottery, Module.Guide, Module.LoginAward, Module.Gflower)
                : Store.Part(a.Player, Module.Basic, Module.Info, Module.Mall, Module.Fish);
            p.coord = new Coord { x = r.SeatOf(a) };
            if (whole && KillArenas.Contains(r.Arena)) p.skills = KillSkills();
            var sa = new ShowActor { id = a.Id, player = p };
            sa.attrib.Add(new ShowAttrib { type = AttribType.AttackSpeed, valueNew = 300 });
            sa.attrib.Add(new ShowAttrib { type = AttribType.SendBulletNum, valueNew = 1 });
            return sa;
        }

        // A group of GroupSize fish of one kind on road 1, in shape 1; every TideEvery-th time a fish tide (param 1) that
        // sweeps the fish away, and half-way between tides the boss (kind 1, param 1 for its coming) alone; fish past the end of their road are gone, and so are players whose game socket closed.
        void Spawn(Room r)
        {
            foreach (Account gone in r.Players.Where(a => a.Game == null).ToList()) LeaveRoom(gone);
            if (!Rooms.Contains(r)) return;
            if (++r.Spawns % TideEvery == 0)
            {
                r.Fish.Clear();
                foreach (Account a in r.Players.Where(a => a.Game != null)) a.Game.Send(MesOpcode.FISH_FISH_TIDE, null, 1);
                return;
            }
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            foreach (int id in r.Fish.Where(f => now - f.Value.birthTime > RoadTime).Select(f => f.Key).ToList()) r.Fish.Remove(id);
            bool boss = r.Spawns % TideEvery == TideEvery / 2;
            int tmpl = boss ? Boss : 1 + r.NextFish / GroupSize % Kinds;
            var g = new ShowMonsterGroup { id = Shapes, roadId = 1, birthTime = now, moveSpeed = 100 };
            if (boss)
                foreach (Account a in r.Players.Where(a => a.Game != null)) a.Game.Send(MesOpcode.FISH_BOSS_STATE, new CommonData { intNum = 1 }, 1);
            for (int i = 0; i < (boss ? 1 : GroupSize); i++)
            {
                var m = new ShowMonster { id = r.NextFish++, tmplId = tmpl, roadId = 1, birthTime = now, moveSpeed = 100, groupId = Shapes, groupIndex = i };
                g.monster.Add(new ShowMonster { id = m.id, tmplId = tmpl, groupIndex = i });
                r.Fish[m.id] = m;
            }
            foreach (Account a in r.Players.Where(a => a.Game != null)) a.Game.Send(MesOpcode.FISH_CREATE_MONSTER, g);
        }

        // FISH_SYN_SHELL: a volley costs the bet's rate a bullet; the others see it.
        void Fire(Session s, Packet p)
        {
            Account a = s.Account;
            Room r = a == null ? null : RoomOf(a);
            if (r == null) return;
            var send = p.Read<ShowSend>();
            send.senderId = a.Id;
            if (send.action == 1)
            {
                long rate = BetRates[Math.Min(a.Player.fish.rateCurId, BetRates.Length - 1)];
                if (a.Player.basic.gameMoney < rate * send.bullet.Count)
                {
                    s.SendError(MesOpcode.FISH_SYN_SHELL, 32);
                    return;
                }
                a.Player.basic.gameMoney -= rate * send.bullet.Count;
                foreach (ShowBullet b in send.bullet) r.Bullets[b.id] = rate;
                Push(a, 0, Module.Basic);
            }
            foreach (Account o in r.Players.Where(o => o != a && o.Game != null)) o.Game.Send(MesOpcode.FISH_SYN_SHELL, send);
        }

        // FISH_SHELL_HIT: {bullet, [fish]} → each fish hit for the HitsToKill-th time dies and pays its rate times the bullet's bet.
        void Hit(Session s, Packet p)
        {
            Account a = s.Account;
            Room r = a == null ? null : RoomOf(a);
            var cd = p.Read<CommonData>();
            long bet;
            if (r == null || !r.Bullets.TryGetValue(cd.intNum, out bet)) return;
            r.Bullets.Remove(cd.intNum);
            var award = new ShowHitAward { playerId = a.Id, bulletId = cd.intNum };
            foreach (int id in cd.intNums.Distinct())
            {
                ShowMonster m;
                if (!r.Fish.TryGetValue(id, out m)) continue;
                int hits;
                r.Hits.TryGetValue(id, out hits);
                r.Hits[id] = ++hits;
                if (hits < HitsToKill) continue;
                award.monster.Add(Kill(r, a, m, bet));
            }
            foreach (Account o in r.Players.Where(o => o.Game != null)) o.Game.Send(MesOpcode.FISH_SHELL_HIT, award);
            if (award.monster.Count > 0) Push(a, 0, Module.Basic, Module.AwardPool);
        }

        // The fish dies and pays its killer its rate times the bet in gold (item 1003).
        ShowMonsterAward Kill(Room r, Account a, ShowMonster m, long bet)
        {
            r.Fish.Remove(m.id);
            r.Hits.Remove(m.id);
            long gold = FishRates[m.tmplId] * bet;
            a.Player.basic.gameMoney += gold;
            var ma = new ShowMonsterAward { monsterId = m.id };
            ma.item.Add(new ShowItem { tmplId = 1003, num = gold });
            Killed(r, a, m, gold, ma);
            return ma;
        }

        // What the room's extras add to a kill (the bonus pool, the LaBa die type, the room's tasks).
        partial void Killed(Room r, Account a, ShowMonster m, long gold, ShowMonsterAward ma);
    }
}
