// Stand-in game server: what the hall socket answers (entering the hall, goods, clock, heartbeat, exit) and
// the player-data push.
using System;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        public const int HeartbeatSecond = 10;

        void AddHallHandlers()
        {
            HallHandlers[MesOpcode.START_GAME] = StartGame;
            HallHandlers[MesOpcode.ENTER_HALL] = (s, p) =>
            {
                if (s.Account == null) return;
                s.Send(MesOpcode.ENTER_HALL, new ShowHall { heartbeatSecond = HeartbeatSecond, changePhotoVip = 1,
                    activityFileUrl = ActivityUrl, activityVersion = 1 });
                Push(s.Account, 0, Module.Basic, Module.Mall, Module.Checkin);
            };
            HallHandlers[MesOpcode.GET_GOLDS_TEMPL] = (s, p) => s.Send(MesOpcode.GET_GOLDS_TEMPL, Store.Goods());
            HallHandlers[MesOpcode.GET_SERVER_TIME] = (s, p) =>
                s.Send(MesOpcode.GET_SERVER_TIME, new CommonData { longNum = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
            HallHandlers[MesOpcode.HEARTBEAT] = (s, p) => s.Send(MesOpcode.HEARTBEAT, null);
            HallHandlers[MesOpcode.PLAYER_EXIT] = (s, p) => Leave(s);
            foreach (short op in new[] { MesOpcode.HEARTBEAT, MesOpcode.GET_SERVER_TIME, MesOpcode.PLAYER_EXIT })
                GameHandlers[op] = HallHandlers[op];
        }

        // 5120: the token and user id handed out at login → the whole player.
        void StartGame(Session s, Packet p)
        {
            var cd = p.Read<CommonData>();
            Account a = Store.ById(cd.intNum);
            if (a == null || a.Token != cd.str)
            {
                s.SendError(MesOpcode.START_GAME, 1);
                return;
            }
            s.Account = a;
            a.Hall = s;
            s.Send(MesOpcode.START_GAME, a.Player);
        }

        // 0x1402: the named modules of a player, pushed unasked; cause goes in the packet's param.
        public void Push(Account a, short cause, params int[] modules)
        {
            Session s = a.Link;
            if (s != null) s.Send(MesOpcode.UPDATA_PLAYER_DATA, Store.Part(a.Player, modules), cause);
        }
    }
}
