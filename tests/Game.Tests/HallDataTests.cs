/*
 * Connects NetTool's hall socket straight to the server's HallPort without any UI, then pumps Host
 * until the client's singletons are filled. The constructor resets Host, starts the server before
 * createSocket connects, and sets the heartbeat to the hall. Dispose resets Net before the server
 * is disposed.
 */
extern alias server;
using System;
using UnityEngine;
using Xunit;
using GameServer = server::GameServer;

// What the hall asks of the server once the socket is up: the goods catalogue (J5) and the clock (J6).
public class HallDataTests : IDisposable
{
    readonly GameServer.Server server = new GameServer.Server();

    public HallDataTests()
    {
        Host.Reset();
        server.Start();
        NetTool.Net.createSocket(SocketConnectTypes.Hall, "127.0.0.1:" + server.HallPort);
        NetTool.Net.HeartbeatLocation = SocketConnectTypes.Hall;
    }

    public void Dispose()
    {
        NetTool.Net.reset();
        server.Dispose();
    }

    [Fact]
    public void J5_TheGoodsCatalogueComesFromTheServer()
    {
        GoldTable.instance.init();
        // RunUntil pumps Host for up to 5 s; it returns false on timeout.
        Assert.True(Host.RunUntil(() => GoldTable.instance.table != null, 5));
        Assert.Equal(GameServer.Store.Goods().goodsList.Count, GoldTable.instance.table.Count);
        Assert.Equal(GameServer.Store.Goods().pushGoodsId[0], GoldTable.instance.pushGoodsId);
    }

    [Fact]
    public void J6_TheClockOffsetIsTheAverageOfFiveServerReplies()
    {
        GameClock.Clock.destroy();
        GameClock.TIME_DIFFERENCE = 0;
        GameClock.Clock.setClock();
        Assert.True(Host.RunUntil(() => GameClock.TIME_DIFFERENCE != 0, 5));
        // The server's timestamp minus local time gives the expected offset, checked within ±2 s.
        long expected = TimeTool.TimeStamp - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        Assert.InRange(GameClock.TIME_DIFFERENCE, expected - 2000, expected + 2000);
    }
}
