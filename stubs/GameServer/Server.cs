// Stand-in game server: one process on 127.0.0.1 with the HTTP side (start info, login, logs, images) and the
// hall and game sockets. Sockets carry frames: int32 length | int16 opcode | int16 param | byte error | protobuf body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    public sealed class Packet
    {
        public short Opcode, Param;
        public bool Error;
        public byte[] Body;

        public T Read<T>() { return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(Body)); }

        public static byte[] Frame(short opcode, object body, short param = 0, bool error = false)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(0); w.Write(Be(opcode)); w.Write(Be(param)); w.Write((byte)(error ? 1 : 0));
            if (body != null) ProtoBuf.Serializer.NonGeneric.Serialize(ms, body);
            // A message with every field at its default encodes to nothing, which the client reads as no body:
            // an empty field 1023 (declared by no message, so skipped) keeps it a message.
            if (body != null && ms.Length == 9) ms.Write(new byte[] { 0xFA, 0x3F, 0 }, 0, 3);
            byte[] b = ms.ToArray();
            int n = b.Length - 4;
            b[0] = (byte)(n >> 24); b[1] = (byte)(n >> 16); b[2] = (byte)(n >> 8); b[3] = (byte)n;
            return b;
        }

        static short Be(short v) { return (short)((v & 0xFF) << 8 | (v >> 8) & 0xFF); }
    }

    // One client connection on the hall or game socket.
    public sealed class Session
    {
        readonly TcpClient client;
        readonly Stream stream;
        public Account Account;

        public Session(TcpClient c) { client = c; stream = c.GetStream(); }

        public void Send(short opcode, object body, short param = 0) { Write(Packet.Frame(opcode, body, param)); }
        public void SendError(short opcode, short code) { Write(Packet.Frame(opcode, null, code, true)); }

        void Write(byte[] b)
        {
            try { lock (stream) stream.Write(b, 0, b.Length); } catch (Exception) { Close(); }
        }

        public Packet Receive()
        {
            byte[] head = ReadFull(4);
            if (head == null) return null;
            int n = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
            byte[] b = n >= 5 ? ReadFull(n) : null;
            if (b == null) return null;
            var body = new byte[n - 5];
            Array.Copy(b, 5, body, 0, body.Length);
            return new Packet { Opcode = (short)(b[0] << 8 | b[1]), Param = (short)(b[2] << 8 | b[3]), Error = b[4] != 0, Body = body };
        }

        byte[] ReadFull(int n)
        {
            var b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = stream.Read(b, got, n - got)) <= 0) return null;
            return b;
        }

        public void Close() { client.Close(); }
    }

    public sealed partial class Server : IDisposable
    {
        public int HttpPort, HallPort, GamePort;
        public TextWriter Log = TextWriter.Null;
        public readonly Store Store = new Store();
        // opcode → handler, per socket; the other parts of the server add theirs.
        public readonly Dictionary<short, Action<Session, Packet>> HallHandlers = new Dictionary<short, Action<Session, Packet>>();
        public readonly Dictionary<short, Action<Session, Packet>> GameHandlers = new Dictionary<short, Action<Session, Packet>>();
        readonly object sync = new object();
        readonly List<TcpListener> listeners = new List<TcpListener>();
        readonly List<Session> sessions = new List<Session>();
        bool stopped;

        public Server(int httpPort = 0, int hallPort = 0, int gamePort = 0)
        {
            HttpPort = httpPort; HallPort = hallPort; GamePort = gamePort;
            AddHallHandlers();
            AddShopHandlers();
            AddDailyHandlers();
            AddSocialHandlers();
            AddFishHandlers();
            AddPokerHandlers();
            AddPayHandlers();
            AddFishExtrasHandlers();
            AddMatchHandlers();
            AddRoomTaskHandlers();
            AddSkillHandlers();
            AddPopupHandlers();
        }

        // Each part of the server adds its opcodes in a file of its own.
        partial void AddShopHandlers();
        partial void AddDailyHandlers();
        partial void AddSocialHandlers();
        partial void AddFishHandlers();
        partial void AddPokerHandlers();
        partial void AddPayHandlers();
        partial void AddFishExtrasHandlers();
        partial void AddMatchHandlers();
        partial void AddRoomTaskHandlers();
        partial void AddSkillHandlers();
        partial void AddPopupHandlers();

        public void Start()
        {
            HttpPort = Listen(HttpPort, c => ServeHttp(c));
            HallPort = Listen(HallPort, c => Serve(c, HallHandlers, false));
            GamePort = Listen(GamePort, c => Serve(c, GameHandlers, true));
            PokerPort = Listen(PokerPort, c => Serve(c, PokerHandlers, true));
        }

        int Listen(int port, Action<TcpClient> serve)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listeners.Add(l);
            new Thread(() =>
            {
                while (!stopped)
                {
                    TcpClient c;
                    try { c = l.AcceptTcpClient(); } catch (Exception) { return; }
                    new Thread(() => { try { serve(c); } catch (Exception e) { Say("connection: " + e.Message); } }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        void Serve(TcpClient c, Dictionary<short, Action<Session, Packet>> handlers, bool game)
        {
            var s = new Session(c);
            lock (sync) sessions.Add(s);
            try
            {
                Packet p;
                while ((p = s.Receive()) != null)
                    lock (sync)
                    {
                        Action<Session, Packet> h;
                        if (s.Account != null) DailyNewDay(s.Account);
                        if (!handlers.TryGetValue(p.Opcode, out h)) Say((game ? "game" : "hall") + ": no handler for opcode " + p.Opcode);
                        else try { h(s, p); } catch (Exception e) { Say("opcode " + p.Opcode + ": " + e); }
                    }
            }
            catch (IOException) { }
            finally
            {
                lock (sync)
                {
                    sessions.Remove(s);
                    Leave(s);
                }
                s.Close();
            }
        }

        // The connection no longer speaks for its player (exit or closed).
        static void Leave(Session s)
        {
            Account a = s.Account;
            if (a == null) return;
            if (a.Hall == s) a.Hall = null;
            if (a.Game == s) a.Game = null;
            s.Account = null;
        }

        void Say(string line) { lock (Log) Log.WriteLine(line); }

        // Runs the action once, under the server's lock, after the given time.
        void Later(int millis, Action action)
        {
            Timer t = null;
            t = new Timer(_ => { lock (sync) action(); t.Dispose(); }, null, millis, Timeout.Infinite);
        }

        public void Dispose()
        {
            stopped = true;
            foreach (var l in listeners) l.Stop();
            lock (sync) foreach (var s in sessions.ToArray()) s.Close();
        }
    }
}
