// Stand-in game server: payment. An RMB buy gets an order (769); the client's receipts (772) and state requests
// (775) are only logged: the billing side answers unpaid, so no order is ever paid and no goods are credited.
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        int lastOrder;

        partial void AddPayHandlers()
        {
            // The channel lets the client report a payment that did not go through (the state request 775).
            Permissions += ",PayFailure";
            // 769: iNs = [pay channel, goods id, 1] → iNs[1] the order, iN the pay channel, s the order for the SDK.
            HallHandlers[MesOpcode.GET_PAY_INFO] = (s, p) =>
            {
                var cd = p.Read<CommonData>();
                if (s.Account == null || Store.Goods().goodsList.Find(g => g.id == cd.intNums[1]) == null)
                {
                    s.SendError(MesOpcode.GET_PAY_INFO, 1);
                    return;
                }
                int order = ++lastOrder;
                Say("pay: order " + order + " for goods " + cd.intNums[1] + " of player " + s.Account.Id);
                var reply = new CommonData { intNum = cd.intNums[0], str = order.ToString() };
                reply.intNums.AddRange(new[] { cd.intNums[1], order });
                s.Send(MesOpcode.GET_PAY_INFO, reply);
            };
            HallHandlers[MesOpcode.PAY_INFO_RECEIPT] = (s, p) =>
            {
                var cd = p.Read<CommonData>();
                Say("pay: order " + cd.intNums[0] + " receipt " + cd.intNums[1]);
            };
            HallHandlers[MesOpcode.PAY_REQ_STATE] = (s, p) => Say("pay: order " + p.Read<CommonData>().intNum + " unpaid");
            foreach (short op in new[] { MesOpcode.GET_PAY_INFO, MesOpcode.PAY_INFO_RECEIPT, MesOpcode.PAY_REQ_STATE })
                GameHandlers[op] = HallHandlers[op];
        }
    }
}
