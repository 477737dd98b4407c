// Stand-in game server: the in-memory store of accounts and players, and the fixed goods catalogue.
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model.template;

namespace GameServer
{
    // Ids in ShowPlayer.moduleId naming which sub-record a player-data push carries: the record's field number.
    public static class Module
    {
        public const int Basic = 4, Info = 5, Mall = 6, Bag = 7, Mailbox = 8, Fish = 9, AwardPool = 10, Tasks = 11,
            Skills = 12, Checkin = 13, Lottery = 14, Guide = 15, LoginAward = 18, Gflower = 19;
    }

    public sealed class Account
    {
        public string Name, Password, DeviceCode, Token;
        public bool AutoPwd;
        public ShowPlayer Player;
        public Session Hall, Game;
        public int Id { get { return Player.id; } }
        public Session Link { get { return Game ?? Hall; } }
    }

    public sealed class Store
    {
        public const long StartGold = 10000;
        public const int StartGems = 20;
        public readonly List<Account> Accounts = new List<Account>();
        int nextId = 10001;

        public Account ByName(string name) { return Accounts.Find(a => a.Name == name); }
        public Account ById(int id) { return Accounts.Find(a => a.Id == id); }

        public Account Create(string name, string password, string deviceCode, bool autoPwd)
        {
            int id = nextId++;
            var p = new ShowPlayer { id = id };
            p.basic = new ShowBasic { name = "玩家" + id, gameMoney = StartGold, realMoney = StartGems, lv = 1, expMax = 100 };
            p.info = new ShowInfo { userName = name, isCanChangeNickname = true };
            p.mall = new ShowMall { blessBagLv = 1, blessBagRemain = 3600 };
            p.mall.remainGuideGiftId.AddRange(new[] { 60, 61, 62, 63 });
            p.bag = new ShowBag();
            foreach (int[] t in new[] { new[] { 2001, 1 }, new[] { 2002, 1 }, new[] { 4001, 1 }, new[] { 4011, 10 }, new[] { 4021, 5 }, new[] { 4031, 5 }, new[] { 4013, 1 } })
                Server.AddItem(p, t[0], t[1]);
            p.mailbox = new ShowMailbox();
            p.mailbox.mail.Add(Server.Mail(1, "欢迎来到游戏", "送你2个水晶精华", null, new ShowItem { tmplId = 5005, num = 2 }));
            p.mailbox.mail.Add(Server.Mail(2, "兑换码", "请在设置中兑换", Server.RedeemCode));
            p.fish = new ShowFish { weaponId = 2001, armorId = 3001, rateCurId = 1, rateMaxId = 1 };
            p.awardPool = new ShowAwardPool();
            p.tasks = new ShowTasks { day = new ShowTaskType(), week = new ShowTaskType(), guide = new ShowTaskType(),
                reward = new ShowTaskType(), pay = new ShowTaskType() };
            p.skills = new ShowSkills();
            foreach (int k in Server.StartSkills) p.skills.skill.Add(new com.hawk.model.CommonData { intNum = k, intNums = { 1, 3 } });
            p.tasks.day.task.AddRange(new[] { new ShowTask { id = 2001 }, new ShowTask { id = 2002 } });
            p.tasks.week.task.Add(new ShowTask { id = 3001 });
            p.tasks.guide.task.Add(new ShowTask { id = Server.GuideTasks[0][0] });
            p.tasks.pay.task.AddRange(new[] { new ShowTask { id = 6001 }, new ShowTask { id = 6002 } });
            p.checkin = new ShowCheckin { dayNum = DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month), remainRemedyTimes = Daily.RemedyTimes };
            p.lottery = new ShowLottery { vipTodayRemainTimes = Daily.TurntableSpins };
            p.guide = new ShowGuide();
            p.loginAward = new ShowLoginAward { times = 1 };
            p.gflower = new ShowGflower { gameMoney = StartGold };
            // Red dots: 5680 tasks, 5408 mail.
            p.moduleState.Add(new ShowItem { id = 5680 });
            p.moduleState.Add(new ShowItem { id = 5408 });
            var a = new Account { Name = name, Password = password, DeviceCode = deviceCode, AutoPwd = autoPwd, Player = p };
            Accounts.Add(a);
            return a;
        }

        // The part of a player that a push names by module id (the whole record for the login reply).
        public static ShowPlayer Part(ShowPlayer p, params int[] modules)
        {
            var s = new ShowPlayer { id = p.id };
            s.moduleId.AddRange(modules);
            s.moduleState.AddRange(p.moduleState);
            foreach (int m in modules)
                switch (m)
                {
                    case Module.Basic: s.basic = p.basic; break;
                    case Module.Info: s.info = p.info; break;
                    case Module.Mall: s.mall = p.mall; break;
                    case Module.Bag: s.bag = p.bag; break;
                    case Module.Mailbox: s.mailbox = p.mailbox; break;
                    case Module.Fish: s.fish = p.fish; break;
                    case Module.AwardPool: s.awardPool = p.awardPool; break;
                    case Module.Tasks: s.tasks = p.tasks; break;
                    case Module.Skills: s.skills = p.skills; break;
                    case Module.Checkin: s.checkin = p.checkin; break;
                    case Module.Lottery: s.lottery = p.lottery; break;
                    case Module.Guide: s.guide = p.guide; break;
                    case Module.LoginAward: s.loginAward = p.loginAward; break;
                    case Module.Gflower: s.gflower = p.gflower; break;
                }
            return s;
        }

        // The shop: RMB goods cost item 1001, gold goods item 1003, gem goods item 1002.
        public static ShowGoodsList Goods()
        {
            var list = new ShowGoodsList();
            list.goodsList.Add(Good(1, 11, "月卡", 1001, 30, 1));
            list.goodsList.Add(Good(2, 1, "100000金币", 1001, 10, 2));
            list.goodsList.Add(Good(3, 2, "100钻石", 1001, 10, 3));
            list.goodsList.Add(Good(4, 5, "50000金币", 1002, 50, 4));
            // Gold-priced items (the cannon tab holds at least three): the goods' icon id is the item it gives.
            list.goodsList.Add(Good(5, 4, "宝箱", 1003, 2000, 1, 4001));
            list.goodsList.Add(Good(6, 3, "烈焰炮台", 1003, 5000, 2, 2003));
            list.goodsList.Add(Good(7, 3, "寒冰炮台", 1003, 8000, 3, 2004));
            list.goodsList.Add(Good(52, 7, "首充礼包", 1001, 6, 5));
            list.goodsList.Add(Good(60, 8, "新手礼包一", 1001, 1, 6));
            list.goodsList.Add(Good(61, 8, "新手礼包二", 1001, 3, 7));
            list.goodsList.Add(Good(62, 8, "新手礼包三", 1001, 6, 8));
            list.goodsList.Add(Good(63, 8, "新手礼包四", 1001, 12, 9));
            list.goodsList.Add(Good(70, 9, "福袋", 1001, 1, 1));
            list.pushGoodsId.Add(52);
            list.pushPhoto.Add("http://res.example/goods/push52.png");
            return list;
        }

        static TemplGoods Good(int id, int shopType, string name, int payItem, long price, int order, int iconId = 0)
        {
            var g = new TemplGoods { id = id, iconId = iconId > 0 ? iconId : id, shopType = shopType, name = name, order = order,
                iconPath = "http://res.example/goods/icon" + id + ".png", photoPath = "http://res.example/goods/" + id + ".png" };
            g.consumeItem = new ShowItem { tmplId = payItem, num = price };
            return g;
        }
    }
}
