using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace NetTool
{
    /// <summary>
    /// 网络: the hall and game sockets, opcode listeners and heartbeats. A frame is int32 length |
    /// int16 opcode | int16 param | byte error mark | protobuf body, big-endian. Socket threads and
    /// createGet queue what they receive; NetDispatcher hands it to the listeners each frame.
    /// </summary>
    public static class Net
    {
        class Connection
        {
            public TcpClient client;
            public volatile bool closed;
        }

        static readonly Dictionary<SocketConnectTypes, Connection> sockets = new Dictionary<SocketConnectTypes, Connection>();
        static readonly ConcurrentQueue<NetPacket> receiveList = new ConcurrentQueue<NetPacket>();
        // Listeners for this scene (one per opcode, cleared on scene load), kept ones, and error ones.
        static readonly Dictionary<short, MessageListener> listeners = new Dictionary<short, MessageListener>();
        // The server's notices (SERVER_POPUP_WINDOW, a Notify) go to NotifyManage in every scene.
        static readonly Dictionary<short, MessageListener> foreverListeners = new Dictionary<short, MessageListener>
        {
            { MesOpcode.SERVER_POPUP_WINDOW, packet => NotifyManage.Manage.addNotify(packet.getBody<com.hawk.model.Notify>()) },
        };
        static readonly Dictionary<short, MessageListener> errorListeners = new Dictionary<short, MessageListener>();
        static NetDispatcher dispatcher;
        static SocketConnectTypes heartbeatLocation;
        static float lastSendTime;

        /// <summary>
        /// The socket that carries heartbeats, that is the server the player is on.
        /// </summary>
        public static SocketConnectTypes HeartbeatLocation
        {
            get { return heartbeatLocation; }
            set { heartbeatLocation = value; ensureDispatcher(); }
        }

        /// <summary>
        /// Seconds between heartbeats.
        /// </summary>
        public static int HeartbeatIntervalTime { get; set; }

        // The callers do not show what flag means (GameClock sends five requests at once with true),
        // so it changes nothing.
        public static void send(SocketConnectTypes socket, short opcode, bool flag = true)
        {
            sendFrame(socket, opcode, 0, new byte[0]);
        }

        public static void send<T>(SocketConnectTypes socket, short opcode, T body, bool flag = true, object extra = null) where T : class
        {
            MemoryStream ms = new MemoryStream();
            if (body != null) ProtoBuf.Serializer.Serialize<T>(ms, body);
            sendFrame(socket, opcode, 0, ms.ToArray());
        }

        public static void sendPacket(SocketConnectTypes socket, NetPacket packet, bool flag = true, object extra = null)
        {
            sendFrame(socket, packet.Opcode, packet.Param, packet.body ?? new byte[0]);
        }

        /// <summary>
        /// Sets this scene's listener of an opcode, in place of any earlier one.
        /// </summary>
        public static void addMessageListener(short opcode, MessageListener listener)
        {
            listeners[opcode] = listener;
        }

        /// <summary>
        /// Adds one more listener of this scene beside those the opcode has.
        /// </summary>
        public static void additionalMessageListener(short opcode, MessageListener listener)
        {
            MessageListener old;
            listeners.TryGetValue(opcode, out old);
            listeners[opcode] = old + listener;
        }

        /// <summary>
        /// Adds a listener that clearMessageListener keeps.
        /// </summary>
        public static void addMessageListenerForever(short opcode, MessageListener listener)
        {
            MessageListener old;
            foreverListeners.TryGetValue(opcode, out old);
            foreverListeners[opcode] = old + listener;
        }

        /// <summary>
        /// Sets the listener of error-marked replies to an opcode; their Param is the error code.
        /// </summary>
        public static void addErrorListener(short opcode, MessageListener listener)
        {
            errorListeners[opcode] = listener;
        }

        public static void clearMessageListener()
        {
            listeners.Clear();
        }

        public static void clearErrorListener()
        {
            errorListeners.Clear();
        }

        /// <summary>
        /// The next frame sends a heartbeat.
        /// </summary>
        public static void clearLastSendMessageTime()
        {
            lastSendTime = 0;
        }

        public static void clearReceiveMessageList()
        {
            receiveList.Clear();
        }

        /// <summary>
        /// Closes every socket, stops the heartbeat and drops what was received.
        /// </summary>
        public static void reset()
        {
            foreach (SocketConnectTypes socket in new List<SocketConnectTypes>(sockets.Keys))
            {
                closedSocket(socket);
            }
            heartbeatLocation = SocketConnectTypes.NoConnect;
            lastSendTime = 0;
            receiveList.Clear();
        }

        /// <summary>
        /// Connects the socket to "host:port", in place of any open one of that type.
        /// </summary>
        public static void createSocket(SocketConnectTypes socket, string address)
        {
            closedSocket(socket);
            ensureDispatcher();
            int colon = address.LastIndexOf(':');
            try
            {
                Connection c = new Connection();
                c.client = new TcpClient();
                c.client.Connect(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
                c.client.NoDelay = true;
                sockets[socket] = c;
                Thread reader = new Thread(() => receive(socket, c));
                reader.IsBackground = true;
                reader.Start();
            }
            catch (Exception e)
            {
                Debug.LogError("Net: " + socket + " cannot connect to " + address + ": " + e.Message);
            }
        }

        public static void closedSocket(SocketConnectTypes socket)
        {
            Connection c;
            if (sockets.TryGetValue(socket, out c))
            {
                c.closed = true;
                c.client.Close();
                sockets.Remove(socket);
            }
        }

        /// <summary>
        /// GETs url with the query through the proxy that http_proxy names; the reply holds frames
        /// that go to the listeners like socket packets.
        /// </summary>
        public static void createGet(string url, string query)
        {
            ensureDispatcher();
            string uri = url + (url.Contains("?") ? "&" : "?") + query;
            Task.Run(async () =>
            {
                try
                {
                    string proxy = Environment.GetEnvironmentVariable("http_proxy");
                    if (string.IsNullOrEmpty(proxy)) throw new InvalidOperationException("http_proxy is not set");
                    HttpClientHandler handler = new HttpClientHandler();
                    handler.Proxy = new WebProxy(proxy);
                    using (HttpClient http = new HttpClient(handler))
                    {
                        MemoryStream reply = new MemoryStream(await http.GetByteArrayAsync(uri));
                        NetPacket packet;
                        while ((packet = readFrame(reply)) != null) receiveList.Enqueue(packet);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError("Net: GET " + uri + " failed: " + e.Message);
                }
            });
        }

        /// <summary>
        /// Runs each frame: hands the received packets to their listeners and sends due heartbeats.
        /// </summary>
        internal static void update()
        {
            NetPacket packet;
            while (receiveList.TryDequeue(out packet))
            {
                MessageListener once, forever;
                if (packet.error)
                {
                    if (errorListeners.TryGetValue(packet.Opcode, out once)) once(packet);
                    else Debug.Log("Net: error " + packet.Param + " on " + packet.Opcode);
                    continue;
                }
                listeners.TryGetValue(packet.Opcode, out once);
                foreverListeners.TryGetValue(packet.Opcode, out forever);
                if (once != null) once(packet);
                if (forever != null) forever(packet);
            }
            if (heartbeatLocation != SocketConnectTypes.NoConnect && HeartbeatIntervalTime > 0
                && Time.realtimeSinceStartup - lastSendTime >= HeartbeatIntervalTime)
            {
                lastSendTime = Time.realtimeSinceStartup;
                send(heartbeatLocation, MesOpcode.HEARTBEAT);
            }
        }

        static void ensureDispatcher()
        {
            if (dispatcher == null)
            {
                GameObject obj = new GameObject();
                obj.name = "NetTool.Net";
                UnityEngine.Object.DontDestroyOnLoad(obj);
                dispatcher = obj.AddComponent<NetDispatcher>();
            }
        }

        static void sendFrame(SocketConnectTypes socket, short opcode, short param, byte[] body)
        {
            Connection c;
            if (!sockets.TryGetValue(socket, out c))
            {
                Debug.LogError("Net: " + socket + " is not connected, " + opcode + " not sent");
                return;
            }
            byte[] frame = new byte[9 + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame, 5 + body.Length);
            BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(4), opcode);
            BinaryPrimitives.WriteInt16BigEndian(frame.AsSpan(6), param);
            body.CopyTo(frame, 9);
            try
            {
                c.client.GetStream().Write(frame, 0, frame.Length);
            }
            catch (Exception e)
            {
                Debug.LogError("Net: " + socket + " send " + opcode + " failed: " + e.Message);
            }
        }

        static void receive(SocketConnectTypes socket, Connection c)
        {
            try
            {
                NetPacket packet;
                while ((packet = readFrame(c.client.GetStream())) != null) receiveList.Enqueue(packet);
            }
            catch (Exception) { }
            if (!c.closed) Debug.LogError("Net: " + socket + " connection lost");
        }

        /// <summary>
        /// Reads one frame; null at the end of the stream.
        /// </summary>
        static NetPacket readFrame(Stream stream)
        {
            byte[] head = new byte[4];
            if (stream.ReadAtLeast(head, 4, false) < 4) return null;
            byte[] frame = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
            stream.ReadExactly(frame);
            NetPacket packet = new NetPacket();
            packet.Opcode = BinaryPrimitives.ReadInt16BigEndian(frame);
            packet.Param = BinaryPrimitives.ReadInt16BigEndian(frame.AsSpan(2));
            packet.error = frame[4] != 0;
            packet.body = frame.AsSpan(5).ToArray();
            return packet;
        }
    }

    /// <summary>
    /// Kept across scenes; calls Net's listeners on the main thread.
    /// </summary>
    public class NetDispatcher : MonoBehaviour
    {
        void Update()
        {
            Net.update();
        }
    }
}
