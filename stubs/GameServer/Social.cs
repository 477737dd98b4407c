// Stand-in game server: the hall's social side (profile, guestbook, leaderboards, coupon store).
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        public readonly List<ShowBoardChat> Guestbook = new List<ShowBoardChat>();
        // Match scores: rank type → player id → score (none yet: 0).
        public readonly Dictionary<int, Dictionary<int, long>> Scores = new Dictionary<int, Dictionary<int, long>>();
        public const short RankGold = 5634, RankExp = 5633;
        // The coupon store: tabs 0–2 by type; prices in tickets (item 9204, 0.02 元 each) or, with consume 1003, in gold.
        public const int TicketItem = 9204, GoldConsume = 1003;
        public readonly List<ShowExchange> Exchanges = new List<ShowExchange>
        {
            Exchange(1, 0, "1元话费", TicketItem, 50, 100), Exchange(2, 0, "10元话费", TicketItem, 500, 100),
            Exchange(3, 1, "50元购物卡", TicketItem, 2500, 10), Exchange(4, 2, "1元话费(金币)", GoldConsume, 5000, 100),
        };
        public readonly Dictionary<int, List<ShowExchangeRecord>> ExchangeRecords = new Dictionary<int, List<ShowExchangeRecord>>();

        partial void AddSocialHandlers()
        {
            // Rename, once: the new name in the basic record, no more renames in the info record.
            HallHandlers[MesOpcode.PLAYER_CHANGENIKENAME] = (s, p) =>
            {
                string name = p.Read<CommonData>().str;
                if (s.Account == null || string.IsNullOrEmpty(name) || !s.Account.Player.info.isCanChangeNickname) return;
                s.Account.Player.basic.name = name;
                s.Account.Player.info.isCanChangeNickname = false;
                Push(s.Account, 0, Module.Basic, Module.Info);
            };
            // Bind: the quick-start account takes a name and password of its own.
            HallHandlers[MesOpcode.PLAYER_BINDACCOUNT] = (s, p) =>
            {
                List<string> ss = p.Read<CommonData>().strs;
                Account a = s.Account;
                if (a == null || ss.Count < 2 || ss[0] == "" || ss[1] == "" || Store.ByName(ss[0]) != null)
                {
                    s.SendError(MesOpcode.PLAYER_BINDACCOUNT, ErrNameTaken);
                    return;
                }
                a.Name = a.Player.info.userName = ss[0];
                a.Password = ss[1];
                a.AutoPwd = false;
                a.Player.info.isBuild = true;
                Push(a, 0, Module.Info);
            };
            // Change the password: [current, new]; param 0 when the current one is right.
            HallHandlers[MesOpcode.PLAYER_CHANGEPASSWORD] = (s, p) =>
            {
                List<string> ss = p.Read<CommonData>().strs;
                Account a = s.Account;
                if (a == null || ss.Count < 2) return;
                bool right = a.Password == ss[0] && ss[1] != "";
                if (right) a.Password = ss[1];
                s.Send(MesOpcode.PLAYER_CHANGEPASSWORD, new CommonData(), right ? (short)0 : ErrWrongPassword);
            };
            // Shipping info for the coupon store: [name, phone, address].
            HallHandlers[MesOpcode.PLAYER_COUPONDATA] = (s, p) =>
            {
                List<string> ss = p.Read<CommonData>().strs;
                if (s.Account == null || ss.Count < 3) return;
                ShowInfo info = s.Account.Player.info;
                info.mailNickname = ss[0]; info.mailPhone = ss[1]; info.mailAddress = ss[2];
                Push(s.Account, 0, Module.Info);
            };
            // Leaderboards, the type in the param: the players by gold, experience, or their score of that type.
            HallHandlers[MesOpcode.GAME_RANKING] = (s, p) => { if (s.Account != null) s.Send(MesOpcode.GAME_RANKING, Ranking(s.Account, p.Param)); };
            HallHandlers[MesOpcode.GET_EXCHANGE_TABLE] = (s, p) =>
            {
                var list = new ShowExchangeList();
                list.exchanges.AddRange(Exchanges);
                s.Send(MesOpcode.GET_EXCHANGE_TABLE, list);
            };
            // Exchange: the price taken from tickets or gold, one fewer left, a record; refused when short.
            HallHandlers[MesOpcode.GOODS_COUPON] = (s, p) =>
            {
                int id = p.Read<CommonData>().intNum;
                ShowExchange g = Exchanges.Find(x => x.id == id);
                ShowPlayer pl = s.Account == null ? null : s.Account.Player;
                ShowItem tickets = pl == null ? null : pl.bag.item.Find(x => x.tmplId == TicketItem);
                bool gold = g != null && g.consume == GoldConsume;
                if (g == null || g.remainNum <= 0 || (gold ? pl.basic.gameMoney : tickets == null ? 0 : tickets.num) < g.price)
                {
                    s.SendError(MesOpcode.GOODS_COUPON, 1);
                    return;
                }
                if (gold) pl.basic.gameMoney -= g.price; else tickets.num -= g.price;
                g.remainNum--;
                if (!ExchangeRecords.ContainsKey(pl.id)) ExchangeRecords[pl.id] = new List<ShowExchangeRecord>();
                ExchangeRecords[pl.id].Insert(0, new ShowExchangeRecord { recordTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm"),
                    exchangeGoods = g.name, status = "处理中", cosume = g.price + (gold ? "金币" : "鱼卷") });
                Push(s.Account, 0, gold ? Module.Basic : Module.Bag);
                s.Send(MesOpcode.GOODS_COUPON, new CommonData());
            };
            // Nothing listens for an answer to the bought-count request.
            HallHandlers[MesOpcode.GET_GOODSNUM] = (s, p) => { };
            // Records: [page, size], newest first; the param is the total.
            HallHandlers[MesOpcode.GET_RECORD] = (s, p) =>
            {
                List<int> page = p.Read<CommonData>().intNums;
                List<ShowExchangeRecord> all;
                if (s.Account == null || page.Count < 2 || !ExchangeRecords.TryGetValue(s.Account.Id, out all)) all = new List<ShowExchangeRecord>();
                var list = new ShowExchangeRecordList();
                if (page.Count == 2) for (int i = page[0] * page[1]; i >= 0 && i < all.Count && i < (page[0] + 1) * page[1]; i++) list.exchangeRecord.Add(all[i]);
                s.Send(MesOpcode.GET_RECORD, list, (short)all.Count);
            };
            foreach (short op in new[] { MesOpcode.GAME_RANKING, MesOpcode.GET_GOODSNUM, MesOpcode.GOODS_COUPON, MesOpcode.GET_RECORD })
                GameHandlers[op] = HallHandlers[op];
            HallHandlers[MesOpcode.GUESTBOOK_GET] = (s, p) => s.Send(MesOpcode.GUESTBOOK_GET, Board());
            HallHandlers[MesOpcode.GUESTBOOK_SEND] = (s, p) =>
            {
                string text = p.Read<CommonData>().str;
                if (s.Account == null || string.IsNullOrEmpty(text)) return;
                ShowPlayer pl = s.Account.Player;
                Guestbook.Add(new ShowBoardChat { id = Guestbook.Count + 1, playerId = pl.id, nickname = pl.basic.name, vipLv = pl.mall.vip, chat = text });
                s.Send(MesOpcode.GUESTBOOK_SEND, Board());
            };
        }

        ShowRankPlayerList Ranking(Account me, int type)
        {
            Dictionary<int, long> scores;
            Scores.TryGetValue(type, out scores);
            Func<ShowPlayer, long> key = type == RankGold ? pl => pl.basic.gameMoney : type == RankExp ? pl => pl.basic.exp
                : pl => scores != null && scores.ContainsKey(pl.id) ? scores[pl.id] : 0;
            List<ShowPlayer> players = Store.Accounts.ConvertAll(a => a.Player);
            players.Sort((x, y) => key(y).CompareTo(key(x)));
            // The week as 20MMddMMdd, Monday to Sunday.
            DateTime monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            int week = int.Parse("20" + monday.ToString("MMdd") + monday.AddDays(6).ToString("MMdd"));
            var list = new ShowRankPlayerList { rankType = type };
            for (int i = 0; i < players.Count; i++)
            {
                ShowPlayer pl = players[i];
                var r = new ShowRankPlayer { id = pl.id, name = pl.basic.name, lv = pl.basic.lv, vipLv = pl.mall.vip, exp = pl.basic.exp,
                    gameMoney = pl.basic.gameMoney, score = key(pl), weekRange = week, oneselfRanking = i + 1 };
                if (i < 20) list.rank.Add(r);
                if (pl == me.Player) list.oneselfRank = r;
            }
            return list;
        }

        static ShowExchange Exchange(int id, int type, string name, int consume, long price, long left)
        {
            return new ShowExchange { id = id, type = type, name = name, consume = consume, price = price, remainNum = left,
                path = "http://res.example/exchange/" + id + ".png" };
        }

        // The board, newest first.
        ShowBoard Board()
        {
            var b = new ShowBoard();
            for (int i = Guestbook.Count - 1; i >= 0; i--) b.chat.Add(Guestbook[i]);
            return b;
        }
    }
}
