extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The match arenas J55 against the stand-in server on free loopback ports.
public class MatchTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string FishUi = "MainCanvas/FishUi";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("match").FullName;

    public MatchTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    GameServer.Account Me { get { return server.Store.Accounts[0]; } }

    [Fact]
    public void J55_ASignedUpMatchScoresTheGoldItsKillsWinAndEndsInTheReportThatReplays()
    {
        server.HitsToKill = 1;
        server.MatchMillis = 12000;
        using (Run run = new Run(server, dataDir))
        {
            // The hall's match window, its first card (arena 1004): the room opens the sign-up window.
            string screen = run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\nclick " + Hall + "/Center/2\nwait 1\nclick " +
                "MainCanvas/content/WArena(Clone)/arena/bg/Button\nwait 6\nshow " + FishUi + "/WSign(Clone)/bg/top1");
            Assert.Contains("pm\n    Text \"暂未入榜\"", screen.Replace("\r", ""));
            screen = run.Do("click " + FishUi + "/WSign(Clone)/bg/bottom1/signUp\nwait 0.5\nshow " + FishUi + "/WCountDown(Clone)");
            Assert.Contains("CD_Time_3", screen);
            Assert.True(Me.Player.fish.isSigned);
            // Shooting across the fish's road until the match is over: the report shows its score.
            run.Do("touch 910 600\nwait 12\nrelease");
            screen = run.DoUntil("wait 0.5\nshow " + FishUi, o => o.Contains("WAccount(Clone)")).Replace("\r", "");
            long score = Me.Player.fish.score;
            Assert.True(score > 0);
            Assert.Equal(new object[] { false, 1 }, new object[] { Me.Player.fish.isSigned, Me.Player.fish.todayTimes });
            Assert.Contains("wdjf\n        Text \"" + score + "\"", screen);
            // The replay costs the arena's price in gems and counts down again.
            screen = run.Do("click " + FishUi + "/WAccount(Clone)/bg/battle\nwait 0.5\nshow " + FishUi + "/WCountDown(Clone)");
            Assert.Contains("CD_Time_3", screen);
            Assert.Equal(GameServer.Store.StartGems - GameServer.Server.ReplayPrice[GameServer.Server.Gems], Me.Player.basic.realMoney);
        }
    }
}
