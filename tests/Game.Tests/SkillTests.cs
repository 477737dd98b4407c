extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The room's lock target (J47) and kill skills (J48) against the stand-in server on free loopback ports.
public class SkillTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string Login = "wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("skill").FullName;

    public SkillTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    GameServer.Account Me { get { return server.Store.Accounts[0]; } }

    [Fact]
    public void J47_ALockedCannonsTargetIsSeenByTheOthersInTheRoom()
    {
        const string ToRoom = Login + "\nclick " + Hall + "/Center/0\nwait 0.5\nclick " + Hall + "/GM/Classic/Scroll View/Viewport/Content/0\nwait 5";
        // The lock lasts until the test ends.
        server.SkillMillis = 600000;
        string otherDir = Directory.CreateTempSubdirectory("skill").FullName;
        try
        {
            using (Run run = new Run(server, dataDir))
            using (Run other = new Run(server, otherDir))
            {
                run.Do(ToRoom);
                other.Do(ToRoom);
                Assert.DoesNotContain("TargetStar(Clone)", other.Do("show AllTargetStarManage"));
                // The third skill is the lock: the cannon takes the fish of the highest lock priority as its target.
                run.Do("click MainCanvas/FishUi/uiPanel/SkillBar(Clone)/skill/skillGrid(Clone)#3\nwait 1");
                string stars = other.DoUntil("wait 0.5\nshow AllTargetStarManage", o => o.Contains("TargetStar(Clone)"), 10);
                Assert.Contains("TargetStar(Clone)", stars);
            }
        }
        finally { Directory.Delete(otherDir, true); }
    }

    [Fact]
    public void J48_InTheKillArenaAClickOnAFishKillsItWithThePickedKillSkillForGold()
    {
        using (Run run = new Run(server, dataDir))
        {
            // The featured mode's first arena (1024) is of type 10; its help shows on the first entry.
            run.Do(Login + "\nclick " + Hall + "/Center/1\nwait 0.5\nclick " + Hall + "/GM/FeaturPaly/Center/0/Btn0\nwait 5\n" +
                "click MainCanvas/FishUi/WMenuhelp(Clone)/help/Button");
            // Clicks at x 0 on the fish's road (z 2), which a fish crosses at a unit a second, until one is hit; the skill
            // picked by itself is the first with items in the bag, the bronze warhead (item 4031, five at the start).
            run.DoUntil("touch 640 560\nwait 0.1\nrelease\nwait 0.45", o => Me.Player.basic.gameMoney != GameServer.Store.StartGold);
            string screen = run.Do("wait 1\nshow MainCanvas/FishUi");
            long won = Me.Player.basic.gameMoney - GameServer.Store.StartGold;
            Assert.True(won > 0);
            Assert.Equal(4, Me.Player.bag.item.Find(i => i.tmplId == 4031).num);
            Assert.Matches("image 10700_DT \\[button\\]\\s+DTPitchOn\\s+itemNum \"4\"", screen);
            Assert.Contains("Text \"+" + won + "\"", screen);
            Assert.Matches("kuang\\s+Text \"" + won + "\"", screen);
        }
    }
}
