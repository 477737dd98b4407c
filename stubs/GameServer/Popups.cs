// Stand-in game server: the popups the server opens on the client (SERVER_POPUP_UI, iNs = window ids shown in turn).
// On the first hall entry after each login it asks for the offers: the first-pay pack, the month card and the newbie
// pack; the client skips those that don't apply to the player (a bought first pay, a month card not yet due, no gift left).
using System;
using System.Collections.Generic;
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
                var cd = new CommonData();
                cd.intNums.AddRange(new[] { FirstPayPopup, MonthCardPopup, NewPackagePopup });
                s.Send(MesOpcode.SERVER_POPUP_UI, cd);
            };
        }
    }
}
