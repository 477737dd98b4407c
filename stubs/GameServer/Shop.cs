// Stand-in game server: the hall's shop side (mall buys, bag, mail, redeem code, VIP gift, forge). Results come
// back in the 0x1402 player-data push; a refused request gets an error-marked reply.
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        public const int Gold = 1003, Gems = 1002, Box = 4001, Stone = 4011, Crystal = 5005, BoxGold = 1000, SplitNum = 5;
        public const string RedeemCode = "GIFT2026";
        public const long RedeemGold = 5000;
        // The items the server hands out, by template id (the client's FItemData/FEquip rows).
        public static readonly Dictionary<int, ItemType> Items = new Dictionary<int, ItemType>
        {
            { 2001, ItemType.Weapon }, { 2002, ItemType.Weapon }, { 2003, ItemType.Weapon }, { 2004, ItemType.Weapon },
            { 4001, ItemType.Box }, { 4011, ItemType.Material }, { 4021, ItemType.SkillBox }, { 4022, ItemType.Skill },
            { 4031, ItemType.Virtual }, { 4013, ItemType.SkillCard }, { 5005, ItemType.Material },
        };
        // Synthesis: target → [material, count]. Goods that pay out gold rather than an item: goods id → gold.
        static readonly Dictionary<int, int[]> Recipes = new Dictionary<int, int[]> { { 4022, new[] { 4021, 5 } } };
        static readonly Dictionary<int, long> GoldGoods = new Dictionary<int, long> { { 4, 50000 } };
        // Forge to bet level i costs ForgeStones[i] stones, plus ForgeCrystals[i] crystals when they are used.
        static readonly int[] ForgeStones = { 0, 1, 1, 1, 1, 1, 1, 2, 5, 5, 10 }, ForgeCrystals = { 0, 1, 1, 1, 1, 1, 1, 1, 2, 2, 3 };
        // The VIP gift of level i is this cannon.
        static readonly int[] VipCannon = { 0, 2003, 2004, 2004, 2004, 2004, 2004, 2004, 2004, 2004 };
        readonly HashSet<string> taken = new HashSet<string>();

        partial void AddShopHandlers()
        {
            On(MesOpcode.PLAYER_BAG, (s, pl, cd) => Push(s.Account, 0, Module.Bag, Module.Fish));
            On(MesOpcode.BUY_GOODS, Buy);
            On(MesOpcode.BAG_CHANGE_EQUIP, (s, pl, cd) =>
            {
                if (!Has(pl, cd.intNum, 1) || Items[cd.intNum] != ItemType.Weapon && Items[cd.intNum] != ItemType.Armor) { s.SendError(MesOpcode.BAG_CHANGE_EQUIP, 1); return; }
                if (Items[cd.intNum] == ItemType.Weapon) pl.fish.weaponId = cd.intNum; else pl.fish.armorId = cd.intNum;
                Push(s.Account, 0, Module.Fish);
            });
            On(MesOpcode.BAG_OPEN_BOX, (s, pl, cd) => Use(s, MesOpcode.BAG_OPEN_BOX, cd.intNum == Box && Take(pl, Box, 1), () => pl.basic.gameMoney += BoxGold));
            On(MesOpcode.BAG_ITEM_DECOMPOS, (s, pl, cd) =>
            {
                long n = Count(pl, cd.intNum);
                Use(s, MesOpcode.BAG_ITEM_DECOMPOS, cd.intNum == Stone && n >= SplitNum && Take(pl, Stone, n), () => AddItem(pl, Crystal, n / SplitNum));
            });
            On(MesOpcode.BAG_ITEM_SYNTHETIC, (s, pl, cd) =>
            {
                int[] r;
                Use(s, MesOpcode.BAG_ITEM_SYNTHETIC, Recipes.TryGetValue(cd.intNum, out r) && Take(pl, r[0], r[1]), () => AddItem(pl, cd.intNum, 1));
            });
            On(MesOpcode.BAG_GAVEGIFT, GiveAway);
            On(MesOpcode.GAME_MAIL_BOX, (s, pl, cd) => Push(s.Account, 0, Module.Mailbox));
            On(MesOpcode.MAIL_GET_ITEM, (s, pl, cd) => MailOut(s, pl, cd.intNum, true));
            On(MesOpcode.MAIL_DELETE, (s, pl, cd) => MailOut(s, pl, cd.intNum, false));
            On(MesOpcode.GAME_CONVERT, (s, pl, cd) =>
                Use(s, MesOpcode.GAME_CONVERT, cd.str == RedeemCode && taken.Add(pl.id + ":code"), () => pl.basic.gameMoney += RedeemGold));
            On(MesOpcode.GET_VIPAWARD, (s, pl, cd) =>
                Use(s, MesOpcode.GET_VIPAWARD, cd.intNum >= 1 && cd.intNum <= 9 && pl.mall.vip >= cd.intNum && taken.Add(pl.id + ":vip" + cd.intNum),
                    () => AddItem(pl, VipCannon[cd.intNum], 1)));
            On(MesOpcode.BAG_FORGE, Forge);
        }

        // A handler of the player's request (its body as CommonData) on both sockets.
        void On(short op, Action<Session, ShowPlayer, CommonData> h)
        {
            HallHandlers[op] = GameHandlers[op] = (s, p) =>
            {
                if (s.Account != null) h(s, s.Account.Player, p.Read<CommonData>());
            };
        }

        // A bag action: done (then pushed) when ok, else refused.
        void Use(Session s, short op, bool ok, Action done)
        {
            if (!ok) { s.SendError(op, 1); return; }
            done();
            Push(s.Account, 0, Module.Basic, Module.Bag);
        }

        // 5154: a game-currency buy takes the price and adds the goods; RMB goods go through payment only.
        void Buy(Session s, ShowPlayer pl, CommonData cd)
        {
            var g = Store.Goods().goodsList.Find(x => x.id == cd.intNum);
            int cur = g == null ? 0 : g.consumeItem.tmplId;
            if (cur != Gold && cur != Gems || !Pay(pl, cur, g.consumeItem.num))
            {
                s.SendError(MesOpcode.BUY_GOODS, 1);
                return;
            }
            long gold;
            if (GoldGoods.TryGetValue(g.id, out gold)) pl.basic.gameMoney += gold;
            else AddItem(pl, g.iconId, 1);
            Push(s.Account, 0, Module.Basic, Module.Bag);
        }

        static bool Pay(ShowPlayer pl, int currency, long price)
        {
            if (currency == Gold && pl.basic.gameMoney >= price) pl.basic.gameMoney -= price;
            else if (currency == Gems && pl.basic.realMoney >= price) pl.basic.realMoney -= (int)price;
            else return false;
            return true;
        }

        // 0x1541: iNs = [item, player id], lN = count; the items move to the other player's bag.
        void GiveAway(Session s, ShowPlayer pl, CommonData cd)
        {
            Account to = cd.intNums.Count == 2 ? Store.ById(cd.intNums[1]) : null;
            if (to == null || to == s.Account || cd.longNum <= 0 || !Take(pl, cd.intNums[0], cd.longNum))
            {
                s.SendError(MesOpcode.BAG_GAVEGIFT, 1);
                return;
            }
            AddItem(to.Player, cd.intNums[0], cd.longNum);
            Push(s.Account, 0, Module.Bag);
            Push(to, 0, Module.Bag);
        }

        // 0x1521 / 0x1522: the attachment moves into the bag and the mail goes; a delete only drops it.
        void MailOut(Session s, ShowPlayer pl, int id, bool get)
        {
            ShowMail m = pl.mailbox.mail.Find(x => x.id == id);
            if (m == null || get != m.isCanRecv) { s.SendError(get ? MesOpcode.MAIL_GET_ITEM : MesOpcode.MAIL_DELETE, 1); return; }
            if (get) foreach (ShowItem it in m.item) AddItem(pl, it.tmplId, it.num);
            pl.mailbox.mail.Remove(m);
            Push(s.Account, 0, Module.Mailbox, Module.Bag);
        }

        // 6442 iN = use crystals (0/1): with the stones (and crystals) the bet level goes up one; without them it fails.
        void Forge(Session s, ShowPlayer pl, CommonData cd)
        {
            int next = pl.fish.rateMaxId + 1;
            bool ok = next < ForgeStones.Length && Has(pl, Stone, ForgeStones[next]) && (cd.intNum == 0 || Has(pl, Crystal, ForgeCrystals[next]));
            if (!ok) { s.SendError(MesOpcode.BAG_FORGE, 1); return; }
            Take(pl, Stone, ForgeStones[next]);
            if (cd.intNum != 0) Take(pl, Crystal, ForgeCrystals[next]);
            pl.fish.rateMaxId = next;
            Push(s.Account, 0, Module.Fish, Module.Bag);
            s.Send(MesOpcode.BAG_FORGE, new CommonData { intNum = next });
        }

        static long Count(ShowPlayer pl, int tmplId)
        {
            ShowItem it = pl.bag.item.Find(x => x.tmplId == tmplId);
            return it == null ? 0 : it.num;
        }

        static bool Has(ShowPlayer pl, int tmplId, long num) { return Count(pl, tmplId) >= num; }

        static bool Take(ShowPlayer pl, int tmplId, long num)
        {
            if (!Has(pl, tmplId, num)) return false;
            ShowItem it = pl.bag.item.Find(x => x.tmplId == tmplId);
            if ((it.num -= num) == 0) pl.bag.item.Remove(it);
            return true;
        }

        public static void AddItem(ShowPlayer pl, int tmplId, long num)
        {
            ShowItem it = pl.bag.item.Find(x => x.tmplId == tmplId);
            if (it == null)
            {
                it = new ShowItem { id = tmplId, tmplId = tmplId, type = Items[tmplId] };
                pl.bag.item.Add(it);
            }
            it.num += num;
        }

        public static ShowMail Mail(int id, string title, string text, string code, params ShowItem[] items)
        {
            var m = new ShowMail { id = id, title = title, newContent = text, sender = "系统", exchangeCode = code,
                isCanRecv = items.Length > 0, createTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
            m.titleTime = m.createTime;
            foreach (ShowItem it in items) m.item.Add(new ShowItem { id = it.tmplId, tmplId = it.tmplId, num = it.num, type = Items[it.tmplId] });
            return m;
        }
    }
}
