// Stand-in game server: the HTTP side, reached as the client's http_proxy (absolute-form request targets) or
// directly. Start info, the login opcodes (replies are frames), logs, images and the pay test page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using com.galvolor.plat.model.show;
using com.hawk.model;

namespace GameServer
{
    public sealed partial class Server
    {
        public string Permissions = "Exchange,LoginQuit,LoginPublishInfo,FishRanking,ExchangeInfo,RedeemCode,Ranking,QuitGame,"
            + "NewbieGuide,GuestBook,Characteristic,ArenaEntrance,Activity,ChangeHeadImage,HaveChangeAccount,TicketFish,isOPenFlower,Arena1023";
        public string Config = "ResPath:res.example/;DJBlabel:1;DDQtips:1;DJJlabel:1;DSPhone:1;DTcontact:1;ZPPhone:1;YQPrompt:1;YDPrompt:1";
        // Error codes in the param of a refused login reply.
        public const short ErrNameTaken = 1, ErrNoAccount = 2, ErrWrongPassword = 3;
        // The notice template that comes with a refused login (NotifyTemplate.json, type 1: the name or password is wrong).
        public const int LoginRefusedNotice = 184;

        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        void ServeHttp(TcpClient c)
        {
            using (c)
            {
                Stream st = c.GetStream();
                string line = ReadLine(st);
                if (string.IsNullOrEmpty(line)) return;
                string[] req = line.Split(' ');
                string host = "", h;
                int length = 0;
                while (!string.IsNullOrEmpty(h = ReadLine(st)))
                {
                    int i = h.IndexOf(':');
                    if (i < 0) continue;
                    string name = h.Substring(0, i).Trim().ToLowerInvariant(), value = h.Substring(i + 1).Trim();
                    if (name == "host") host = value;
                    if (name == "content-length") length = int.Parse(value);
                }
                var body = new byte[length];
                for (int got = 0, r; got < length; got += r)
                    if ((r = st.Read(body, got, length - got)) <= 0) return;
                Uri uri = req[1].StartsWith("/") ? new Uri("http://" + (host == "" ? "localhost" : host) + req[1]) : new Uri(req[1]);
                string type = "text/plain";
                byte[] reply;
                lock (sync) reply = Route(req[0], uri, Encoding.UTF8.GetString(body), ref type);
                Say("http " + req[0] + " " + uri + (reply == null ? " → 404" : ""));
                string status = reply == null ? "404 Not Found" : "200 OK";
                reply = reply ?? new byte[0];
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: "
                    + reply.Length + "\r\nConnection: close\r\n\r\n");
                st.Write(head, 0, head.Length);
                st.Write(reply, 0, reply.Length);
            }
        }

        static string ReadLine(Stream st)
        {
            var sb = new StringBuilder();
            int b;
            while ((b = st.ReadByte()) >= 0 && b != '\n') if (b != '\r') sb.Append((char)b);
            return b < 0 && sb.Length == 0 ? null : sb.ToString();
        }

        byte[] Route(string method, Uri uri, string form, ref string type)
        {
            string path = uri.AbsolutePath;
            if (method == "POST" && path == "/try/try.fuck")
                return Encoding.UTF8.GetBytes(string.Format("本地,http://127.0.0.1:{0}/login,http://127.0.0.1:{0}/req|{1}|{2}", HttpPort, Permissions, Config));
            if (path == "/login")
            {
                type = "application/octet-stream";
                return Login(Query(uri.Query));
            }
            if (path == "/logs") return new byte[0];
            if (uri.ToString() == ActivityUrl) return Encoding.UTF8.GetBytes(ActivityFile);
            if (path == "/simulate_third-party_payment/OrderProcessing") return Encoding.ASCII.GetBytes("0"); // 0: unpaid
            if (path.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
            {
                type = "image/png";
                return BlankPng;
            }
            return null;
        }

        static Dictionary<string, string> Query(string q)
        {
            var d = new Dictionary<string, string>();
            foreach (string part in q.TrimStart('?').Split('&'))
            {
                int i = part.IndexOf('=');
                if (i > 0) d[part.Substring(0, i)] = Uri.UnescapeDataString(part.Substring(i + 1));
            }
            return d;
        }

        // A refused login: the error-marked reply, then the notice that says why.
        static byte[] Refused(short op, short code)
        {
            return Packet.Frame(op, null, code, true).Concat(Packet.Frame(MesOpcode.SERVER_POPUP_WINDOW, new Notify { style = LoginRefusedNotice })).ToArray();
        }

        static string Get(Dictionary<string, string> q, string key) { string v; return q.TryGetValue(key, out v) ? v : ""; }

        // The createGet login opcodes: 4884 account list, 4880 register, 4881 login, 4885 SDK login.
        byte[] Login(Dictionary<string, string> q)
        {
            short op;
            short.TryParse(Get(q, "opcode"), out op);
            string name = Get(q, "name"), device = Get(q, "deviceCode");
            Account a;
            switch (op)
            {
                case MesOpcode.GET_ACCOUNT_LIST:
                    var names = new List<string>();
                    foreach (Account x in Store.Accounts)
                        if (x.DeviceCode == device && device != "") names.Add(x.AutoPwd ? x.Name + ":" + x.Password : x.Name);
                    return Packet.Frame(op, new CommonData { str = string.Join(",", names) });
                case MesOpcode.PALYER_REGISTER:
                    if (name == "" || Store.ByName(name) != null) return Packet.Frame(op, null, ErrNameTaken, true);
                    a = Store.Create(name, Get(q, "password"), device, Get(q, "isAutoPwd") == "1");
                    break;
                case MesOpcode.PALYER_LOGIN:
                    a = Store.ByName(name);
                    if (a == null) return Refused(op, ErrNoAccount);
                    if (a.Password != Get(q, "password")) return Refused(op, ErrWrongPassword);
                    break;
                case MesOpcode.LOGIN_SDK:
                    // The SDK's user is msg; its account is made on the first login.
                    string sdkName = "sdk" + Get(q, "spId") + "_" + (Get(q, "msg") == "" ? device : Get(q, "msg"));
                    a = Store.ByName(sdkName) ?? Store.Create(sdkName, "", device, false);
                    break;
                default:
                    return null;
            }
            a.Token = Guid.NewGuid().ToString("N");
            return Packet.Frame(op, new ShowUserLogin { username = a.Name, token = a.Token, userId = a.Id,
                serverAddr = "127.0.0.1:" + HallPort, deviceCode = a.DeviceCode, power = Permissions });
        }
    }
}
