/*
 * Plays the fishing room's newbie-task, scratch-card and reward-race flows through one client per
 * test. Each test first sets progress on the server's account objects, then enters the room, fires
 * once and polls the UI until the expected state appears. Until shows a path once and, if the text
 * is not there yet, keeps polling. The scratch-card prize is checked against the server's
 * ScratchItems row that the shown image points to.
 */
extern alias server;
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using GameServer = server::GameServer;

// The fishing room's tasks J51 (newbie task, scratch card) and J52 (reward race) against the stand-in server on free
// loopback ports. One fish group of the first kind comes, and one hit kills.
public class RoomTaskTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string Ui = "MainCanvas/FishUi/uiPanel";
    const string Login = "wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2";
    const string ToRoom = "click " + Hall + "/Center/0\nwait 0.5\nclick " + Hall + "/GM/Classic/Scroll View/Viewport/Content/0\nwait 5";
    /// <summary>
    /// Touches a screen point and holds it for six seconds before releasing, which fires at the
    /// spawned fish.
    /// </summary>
    const string Shoot = "touch 910 600\nwait 6\nrelease";
    readonly GameServer.Server server = new GameServer.Server { HitsToKill = 1, SpawnMillis = 60000 };
    readonly string dataDir = Directory.CreateTempSubdirectory("tasks").FullName;

    public RoomTaskTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    GameServer.Account Me { get { return server.Store.Accounts[0]; } }

    // Runs the commands, then shows PATH every half second until it holds TEXT (up to 20 s).
    static string Until(Run run, string commands, string path, string text)
    {
        string screen = run.Do(commands + "\nshow " + path);
        // A first show that already holds the text avoids polling; otherwise it tries 40 times at
        // half-second waits, about 20 seconds.
        return screen.Contains(text) ? screen : run.DoUntil("wait 0.5\nshow " + path, o => o.Contains(text), 40);
    }

    [Fact]
    public void J51_ADoneNewbieTaskIsClaimedForTheNextAndAFullScratchCardPaysItsPrize()
    {
        const string Card = "MainCanvas/FishUi/WGuaGuaLe(Clone)";
        server.ScratchStep = 100;
        using (Run run = new Run(server, dataDir))
        {
            run.Do(Login);
            // Sets the first guide task's progress on the server before the client enters the
            // room.
            Me.Player.tasks.guide.task[0].value = 2;
            // The kill finishes the task (claimed three seconds later) and fills the card.
            string screen = Until(run, ToRoom + "\n" + Shoot, Ui + "/FNewbieTask(Clone)", "GuaGuaLe [button]");
            Assert.Contains("GuaGuaLe [button]", screen);
            // Task 1018 means the finished task was claimed and the next one given; 20 tries at
            // half a second allow about 10 seconds.
            run.DoUntil("wait 0.5", o => Me.Player.tasks.guide.task[0].id == 1018, 20);
            Assert.Equal(1018, Me.Player.tasks.guide.task[0].id);
            screen = run.Do("wait 1\nclick " + Ui + "/FNewbieTask(Clone)/GuaGuaLe\nwait 1\nshow " + Card + "/Bg/Left");
            // The prize image number is one-based, so subtracting 1 gives the ScratchItems row.
            int won = int.Parse(Regex.Match(screen, @"image GGL_Fish_(\d+)").Groups[1].Value) - 1;
            long gold = Me.Player.basic.gameMoney;
            screen = run.Do("click " + Card + "/Bg/GetBtn\nwait 2\nshow " + Ui + "/FNewbieTask(Clone)");
            // Claiming the card resets the scratch ratio to zero.
            Assert.Equal(0, Me.Player.fish.scratchCardRatio);
            // Column 1 of a row is the prize kind and column 2 its amount: a gold prize must add
            // exactly that amount, and any other kind must be in the bag.
            if (GameServer.Server.ScratchItems[won, 1] == GameServer.Daily.Gold)
                Assert.Equal(gold + GameServer.Server.ScratchItems[won, 2], Me.Player.basic.gameMoney);
            else
                Assert.True(Me.Player.bag.item.Exists(i => i.tmplId == GameServer.Server.ScratchItems[won, 1]));
            Assert.Contains("Describe \"捕获5条小丑鱼\"", screen);
            // The claimed card's button no longer shows on the newbie task panel.
            Assert.DoesNotContain("GuaGuaLe", screen);
        }
    }

    [Fact]
    public void J52_TheFirstToKillAllTheRaceFishWinsTheRaceGold()
    {
        const string Cannon = Ui + "/Cannon(Clone)";
        using (Run run = new Run(server, dataDir))
        {
            string screen = run.Do(Login + "\n" + ToRoom + "\nshow " + Cannon);
            Assert.Contains("Ranking image Fish_No_0", screen);
            // One fish of the first kind is left to kill.
            foreach (var fish in Me.Player.tasks.reward.task) fish.value = fish.id == 1 ? 4 : 5;
            long gold = Me.Player.basic.gameMoney;
            screen = Until(run, Shoot, Cannon, "Fish_RW_1");
            // Removing carriage returns makes the multi-line match work with either line ending.
            Assert.Contains("Ranking image Fish_RW_1\n    Award\n      Text \"5000\"", screen.Replace("\r", ""));
            Assert.Null(Me.Player.tasks.reward);
            // Only more than half the race gold is required, because the kill itself can also
            // change the gold.
            Assert.True(Me.Player.basic.gameMoney > gold + server.RaceGold / 2);
        }
    }

    [Fact]
    public void J52_ARaceWhoseTimeEndsHasNoWinnerAndTheNextStartsAfterTheRest()
    {
        const string Cannon = Ui + "/Cannon(Clone)";
        // A four-second race with a two-second rest lets the timeout and the restart both happen
        // within the polls.
        server.RaceSeconds = 4;
        server.RaceRestSeconds = 2;
        using (Run run = new Run(server, dataDir))
        {
            // Nobody shoots, so the race ends with no winner, no award and the start gold.
            string screen = Until(run, Login + "\n" + ToRoom, Cannon, "Fish_RW_0");
            Assert.Contains("Ranking image Fish_RW_0", screen);
            Assert.DoesNotContain("Award", screen);
            Assert.Equal(GameServer.Store.StartGold, Me.Player.basic.gameMoney);
            screen = Until(run, "wait 0.5", Cannon, "Fish_No_0");
            Assert.Contains("Ranking image Fish_No_0", screen);
            // After the rest, the next race is on and the race task is the first taken activity.
            Assert.Equal(GameServer.Server.RaceTask, Me.Player.tasks.reward.takedActivity[0]);
        }
    }
}
