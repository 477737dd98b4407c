// Stand-in game server: the popups the server opens on the client (SERVER_POPUP_UI, iNs = window ids shown in turn).
// On the first hall entry after each login it asks for the offers that still apply to the player: the first-pay
// pack if not bought, the month card if claimable (its time has come), the newbie pack if gifts remain.
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        public const int FirstPayPopup = 10026, MonthCardPopup = 10027, NewPackagePopup = 10032;
        // The login (its token) whose hall entry has had its popups: a return from a room keeps the token.
        readonly Dictionary<Account, string> poppedFor = new Dictionary<Account, string>();

        partial void AddPopupHandlers()
        {
            Action<Session, Packet> enterHall = HallHandlers[MesOpcode.ENTER_HALL];
            HallHandlers[MesOpcode.ENTER_HALL] = (s, p) =>
            {
                enterHall(s, p);
                Account a = s.Account;
                string token;
                if (a == null || poppedFor.TryGetValue(a, out token) && token == a.Token) return;
                poppedFor[a] = a.Token;
                ShowMall m = a.Player.mall;
                var cd = new CommonData();
                if (!m.isFirstGiftBay) cd.intNums.Add(FirstPayPopup);
                if (m.monthCardLastTime <= DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) cd.intNums.Add(MonthCardPopup);
                if (m.remainGuideGiftId.Count > 0) cd.intNums.Add(NewPackagePopup);
                if (cd.intNums.Count > 0) s.Send(MesOpcode.SERVER_POPUP_UI, cd);
            };
        }
    }
}
