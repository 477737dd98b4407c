/*
 * Checks how NetTool.Net frames and dispatches packets by playing the server by hand on a raw
 * loopback TcpListener. frame builds the same wire format the client reads, and connectHall joins
 * the client's hall socket to the listener. Each test starts with Net and its listeners reset, and
 * Dispose resets Net and stops the listener. The HTTP test points http_proxy at the listener and
 * restores the variable afterwards.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using com.hawk.model;
using NetTool;
using UnityEngine;
using Xunit;

public class NetTests : IDisposable
{
    /// <summary>
    /// Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
    /// </summary>
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

    public NetTests()
    {
        Host.Reset();
        Net.reset();
        Net.clearMessageListener();
        Net.clearErrorListener();
        listener.Start();
    }

    public void Dispose()
    {
        Net.reset();
        listener.Stop();
    }

    /// <summary>
    /// Layout: a big-endian int32 length counting the 5 header bytes plus the body, then the int16
    /// opcode, the int16 param, an error byte, and the protobuf body. A 7-byte body gives a 16-byte
    /// frame whose length field reads 12.
    /// </summary>
    static byte[] frame(short opcode, short param, byte error, CommonData body)
    {
        MemoryStream ms = new MemoryStream();
        // A null body leaves the stream empty: a 9-byte frame with a length of 5.
        if (body != null) ProtoBuf.Serializer.Serialize(ms, body);
        byte[] b = ms.ToArray(), f = new byte[9 + b.Length];
        BinaryPrimitives.WriteInt32BigEndian(f, 5 + b.Length);
        BinaryPrimitives.WriteInt16BigEndian(f.AsSpan(4), opcode);
        BinaryPrimitives.WriteInt16BigEndian(f.AsSpan(6), param);
        f[8] = error;
        b.CopyTo(f, 9);
        return f;
    }

    static CommonData cd(string s) { CommonData c = new CommonData(); c.str = s; return c; }

    // Connects the hall socket to the test's peer and returns the peer's end.
    NetworkStream connectHall()
    {
        Net.createSocket(SocketConnectTypes.Hall, "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        // Blocks until createSocket's connection arrives.
        return listener.AcceptTcpClient().GetStream();
    }

    // Login's job: the token goes up as CommonData on 0x1400 and the peer's reply reaches the listener.
    [Fact]
    public void RequestAndReplyTravelOverTheSocket()
    {
        NetworkStream peer = connectHall();
        CommonData got = null;
        Net.addMessageListener(0x1400, p => got = p.getBody<CommonData>());
        Net.send(SocketConnectTypes.Hall, 0x1400, cd("token"));

        byte[] head = new byte[4];
        peer.ReadExactly(head);
        // The length prefix says how many bytes follow, and the opcode is the first two of them.
        byte[] rest = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
        peer.ReadExactly(rest);
        Assert.Equal(0x1400, BinaryPrimitives.ReadInt16BigEndian(rest));
        // The body starts after the opcode, param and error byte.
        Assert.Equal("token", ProtoBuf.Serializer.Deserialize<CommonData>(new MemoryStream(rest, 5, rest.Length - 5)).str);

        peer.Write(frame(0x1400, 0, 0, cd("player")));
        Assert.True(Host.RunUntil(() => got != null, 5));
        Assert.Equal("player", got.str);
    }

    [Fact]
    public void ErrorMarkedReplyGoesToErrorListenerWithCode()
    {
        NetworkStream peer = connectHall();
        short code = 0;
        bool plain = false;
        Net.addMessageListener(6442, p => plain = true);
        Net.addErrorListener(6442, p => code = p.Param);
        // Error byte 1 with param 31.
        peer.Write(frame(6442, 31, 1, null));
        Assert.True(Host.RunUntil(() => code != 0, 5));
        Assert.Equal(31, code);
        // An error-marked packet reaches only the error listener, which gets the param as its
        // code.
        Assert.False(plain);
    }

    // One-shot listeners last until the scene's clearMessageListener, not one packet.
    [Fact]
    public void ClearMessageListenerDropsSceneListenersKeepsForeverOnes()
    {
        NetworkStream peer = connectHall();
        int once = 0, forever = 0;
        Net.addMessageListener(7001, p => once++);
        Net.addMessageListenerForever(7001, p => forever++);
        peer.Write(frame(7001, 0, 0, cd("a")));
        peer.Write(frame(7001, 0, 0, cd("b")));
        // Both listeners see the first two packets.
        Assert.True(Host.RunUntil(() => forever == 2, 5));
        Net.clearMessageListener();
        peer.Write(frame(7001, 0, 0, cd("c")));
        Assert.True(Host.RunUntil(() => forever == 3, 5));
        // After clearMessageListener only the forever listener counts the third packet, so once
        // stays at 2.
        Assert.Equal(2, once);
    }

    // Login's account list: createGet goes through http_proxy and its reply reaches the opcode's listener.
    [Fact]
    public void CreateGetReplyReachesListenerOfItsOpcode()
    {
        // Saved so that finally can restore it.
        string old = Environment.GetEnvironmentVariable("http_proxy");
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        try
        {
            string requestLine = null;
            // Plays the proxy: reads the request line, skips headers up to the blank line, then
            // answers with a frame as the HTTP body.
            Task proxy = Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream s = c.GetStream();
                    StreamReader r = new StreamReader(s, Encoding.ASCII);
                    requestLine = r.ReadLine();
                    while (r.ReadLine() != "") { }
                    byte[] body = frame(4884, 0, 0, cd("acc"));
                    s.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                    s.Write(body);
                }
            });
            CommonData got = null;
            Net.addMessageListener(4884, p => got = p.getBody<CommonData>());
            Net.createGet("http://login.test/get", "opcode=4884&deviceCode=d1");
            Assert.True(Host.RunUntil(() => got != null, 5));
            Assert.Equal("acc", got.str);
            // The absolute-URI request line shows that the query was appended after "?".
            Assert.StartsWith("GET http://login.test/get?opcode=4884&deviceCode=d1 ", requestLine);
        }
        finally
        {
            Environment.SetEnvironmentVariable("http_proxy", old);
        }
    }
}
