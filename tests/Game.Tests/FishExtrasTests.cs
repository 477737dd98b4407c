/*
 * Drives the game client through scripted input against an in-process GameServer.Server, then
 * checks both the server's account state and the text the UI dumps. Each test opens a Run on the
 * server and a data directory and feeds it lines of wait, click, touch, release and show. Run.Do
 * returns what the show lines printed, and the assertions search that text. Between Do calls a
 * test may edit the account or server fields, so the client steps that follow see the new values.
 * The server starts in the constructor and is disposed after each test, and the directory is
 * deleted then.
 */
extern alias server;
using System;
using System.IO;
using System.Linq;
using Xunit;
using GameServer = server::GameServer;

// The fishing room's extras J47–J55 (and the room side of J29) against the stand-in server on free loopback ports.
public class FishExtrasTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string Ui = "MainCanvas/FishUi/uiPanel";
    const string Cannon = Ui + "/Cannon(Clone)/Cannon";
    // Quick start into the hall, then the first classic card (arena 1001) and a few seconds for the room to load.
    const string Login = "wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2";
    /// <summary>
    /// The hall's first centre button, then the first classic card; J54 rewrites "Content/0" in
    /// this text to reach the card "0(Clone)#1" instead, and the "Center/0" part is left alone
    /// because it does not contain that substring.
    /// </summary>
    const string ToRoom = "click " + Hall + "/Center/0\nwait 0.5\nclick " + Hall + "/GM/Classic/Scroll View/Viewport/Content/0\nwait 5";
    const string EnterRoom = Login + "\n" + ToRoom;
    /// <summary>
    /// Ends in "#" so that a caller appends a number to pick one skill grid; J47 ties skill[3] to
    /// grid 4.
    /// </summary>
    const string Skills = Ui + "/SkillBar(Clone)/skill/skillGrid(Clone)#";
    readonly GameServer.Server server = new GameServer.Server();
    /// <summary>
    /// xUnit makes a fresh class instance for each test, so each test gets its own temporary
    /// directory.
    /// </summary>
    readonly string dataDir = Directory.CreateTempSubdirectory("fishx").FullName;

    /// <summary>
    /// The server must be listening before any Run connects to it.
    /// </summary>
    public FishExtrasTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    /// <summary>
    /// Reads Accounts[0], the account these tests check after their quick-start login.
    /// </summary>
    GameServer.Account Me { get { return server.Store.Accounts[0]; } }

    [Fact]
    public void J49_UnlockingTheNextBetLevelForGemsRaisesTheBetToItAndTheBetCanBeLoweredAgain()
    {
        using (Run run = new Run(server, dataDir))
        {
            // Clicking the unlock bar's background buys the next bet level, and the dump of the
            // whole panel is kept for the checks below.
            string screen = run.Do(EnterRoom + "\nclick " + Ui + "/unlockBarrel(Clone)/BG\nwait 1\nshow " + Ui);
            // Both the maximum and the current bet id move to 2, so unlocking also selects the new
            // level.
            Assert.Equal(new[] { 2, 2 }, new[] { Me.Player.fish.rateMaxId, Me.Player.fish.rateCurId });
            // The unlock costs 4 gems, so the stone counter reads StartGems minus 4.
            Assert.Contains("StoneText \"" + (GameServer.Store.StartGems - 4) + "\"", screen);
            // Carriage returns are stripped so that the two-line pattern, a Cost node and its
            // indented Text child, also matches Windows line endings.
            Assert.Contains("Cost\n        Text \"2\"", screen.Replace("\r", ""));
            Assert.Contains("tipsText \"5\"", screen);
            // Lowering the bet moves only the current id back to 1.
            run.Do("click " + Cannon + "/Buttons/Decrease\nwait 1");
            Assert.Equal(1, Me.Player.fish.rateCurId);
        }
    }

    [Fact]
    public void J47_ASkillWithUsesLeftIsUsedAndOneWithNoneLeftIsRefused()
    {
        using (Run run = new Run(server, dataDir))
        {
            // The client logs in first, so the account exists and can be edited before the room
            // loads.
            run.Do(Login);
            // The freeze (the fourth skill) has no use left.
            Me.Player.skills.skill[3].intNums[1] = 0;
            // Both skills are clicked, then both grids are shown in the order 3, then 4.
            string screen = run.Do(ToRoom + "\nclick " + Skills + "3\nclick " + Skills + "4\nwait 0.5\nshow " + Skills + "3\nshow " + Skills + "4");
            // Splitting on each grid's header leaves one chunk per shown grid, in show order;
            // RemoveEmptyEntries drops the empty piece before the first header.
            string[] grids = screen.Replace("\r", "").Split("skillGrid(Clone) image ", StringSplitOptions.RemoveEmptyEntries);
            // The skill that had uses goes into cooldown and shows a count of 2.
            Assert.Contains("cdMask", grids[0]);
            Assert.Contains("itemNum \"2\"", grids[0]);
            // The refused skill starts no cooldown, and its count stays at 0.
            Assert.DoesNotContain("cdMask", grids[1]);
            Assert.Contains("itemNum \"0\"", grids[1]);
        }
    }

    [Fact]
    public void J48_AWarheadTakesItsItemAndKillsAFishForGold()
    {
        const string Warhead = Ui + "/warhead(Clone)/0";
        using (Run run = new Run(server, dataDir))
        {
            // Opens the first warhead, then clicks the second item grid in its popup.
            string screen = run.Do(EnterRoom + "\nclick " + Warhead + "/Button\nwait 1\nclick " + Warhead + "/bgMask/Item/skillGrid(Clone)#1\nwait 1.5\nshow " + Ui);
            // The bag must hold 4 of template 4031 afterwards, and the dump must show the same
            // count as itemNum "4".
            Assert.Equal(4, Me.Player.bag.item.Find(i => i.tmplId == 4031).num);
            // The kill must have paid gold, leaving the balance above StartGold.
            Assert.True(Me.Player.basic.gameMoney > GameServer.Store.StartGold);
            Assert.Contains("itemNum \"4\"", screen);
            Assert.Contains("GoldText \"" + Me.Player.basic.gameMoney + "\"", screen);
        }
    }

    [Fact]
    public void J50_ACannonInTheBagIsTakenFromTheChangeCannonWindow()
    {
        const string List = "MainCanvas/FishUi/WChangeCannon(Clone)/bg/Scroll View/Viewport/Content/0(Clone)#1";
        using (Run run = new Run(server, dataDir))
        {
            // The seat's change button opens WChangeCannon, and the Btn of its second list entry
            // takes that cannon.
            string screen = run.Do(EnterRoom + "\nclick " + Ui + "/playerButton(Clone)/0/change\nwait 1\nclick " + List + "/Btn\nwait 1\nshow " + Cannon);
            // The server records the new weapon, and the cannon node is rebuilt as Cannon_2002.
            Assert.Equal(2002, Me.Player.fish.weaponId);
            Assert.Contains("Cannon_2002(Clone)", screen);
        }
    }

    [Fact]
    public void J29_APlayerWhoShootsHisLastGoldAwayInARoomClaimsReliefGoldAfterTheWait()
    {
        using (Run run = new Run(server, dataDir))
        {
            run.Do(Login);
            // Set after login but before entering the room, so the room opens with one coin.
            Me.Player.basic.gameMoney = 1;
            // Holding a touch for half a second fires; after that the Alms panel must show its
            // waiting text.
            string screen = run.Do(ToRoom + "\ntouch 910 600\nwait 0.5\nrelease\nwait 1\nshow " + Ui + "/Alms(Clone)");
            Assert.Contains("还需等待", screen);
            // After 4 more seconds the panel shows its claim text, and clicking it claims the
            // relief.
            screen = run.Do("wait 4\nshow " + Ui + "/Alms(Clone)\nclick " + Ui + "/Alms(Clone)\nwait 1\nshow " + Ui + "/showMoney(Clone)");
            Assert.Contains("点我即可领取救济金", screen);
            // The balance must equal AlmsGold exactly, both on the account and in showMoney.
            Assert.Equal(server.AlmsGold, Me.Player.basic.gameMoney);
            Assert.Contains("GoldText \"" + server.AlmsGold + "\"", screen);
        }
    }

    [Fact]
    public void J53_ABonusPoolWithEnoughKillsDrawsAPrizeCard()
    {
        const string Bonus = "MainCanvas/FishUi/WBonus(Clone)";
        using (Run run = new Run(server, dataDir))
        {
            run.Do(Login);
            // Set after login and before entering, so the bonus window opens with 5 kills and a
            // pool of 1200.
            Me.Player.awardPool.killTimes = 5;
            Me.Player.awardPool.pool = 1200;
            // Bag counts by template, taken before the draw; ToDictionary throws if two bag
            // entries share a tmplId.
            var before = Me.Player.bag.item.ToDictionary(i => i.tmplId, i => i.num);
            // Opens the bonus window, then the available tier's draw, then starts the draw, waits
            // 4 s and turns card (2).
            string screen = run.Do(ToRoom + "\nclick " + Ui + "/bonuses(Clone)/BG\nwait 1\nclick " + Bonus + "/Bonuses/TipsBox/available/prizeDraw\nwait 1\nclick " +
                Bonus + "/PrizeDraw/prizeDraw\nwait 4\nclick " + Bonus + "/PrizeDraw/card (2)/back\nwait 1.5\nshow MainCanvas");
            // The draw resets the kills to 0 and takes the tier's 1000 from the pool: 1200 - 1000
            // = 200.
            Assert.Equal(new long[] { 0, 200 }, new long[] { Me.Player.awardPool.killTimes, Me.Player.awardPool.pool });
            // The card turned shows the prize won, and it is in the bag.
            var won = System.Text.RegularExpressions.Regex.Match(screen, @"card \(2\)\s+front\s+icon image (\d+)\s+num ""(\d+)""\s+highlight");
            Assert.True(won.Success);
            // Expected count is the prize count plus whatever the bag held before, or 0 if the
            // item was new; for example, a prize of 3 onto 2 held gives 5.
            Assert.Equal(int.Parse(won.Groups[2].Value) + (before.TryGetValue(int.Parse(won.Groups[1].Value), out long n) ? n : 0),
                Me.Player.bag.item.Find(i => i.tmplId == int.Parse(won.Groups[1].Value)).num);
        }
        // With enough kills but a pool short of the first tier, the window still opens on that tier.
        using (Run run = new Run(server, dataDir))
        {
            run.Do(Login);
            Me.Player.awardPool.killTimes = 5;
            // 500 is below the first tier's 1000, seen below as "500/1000".
            Me.Player.awardPool.pool = 500;
            string screen = run.Do(ToRoom + "\nclick " + Ui + "/bonuses(Clone)/BG\nwait 1\nshow " + Bonus);
            Assert.Contains("1 toggle on", screen);
            Assert.Contains("Text \"500/1000\"", screen);
        }
    }

    [Fact]
    public void J54_KillingTheLaBaFishInALaBaArenaPullsTheSlotForGold()
    {
        // Every hit kills, and the LaBa fish kind is set to 1 before the client connects.
        server.HitsToKill = 1;
        server.SpawnMillis = 60000;
        server.LaBaFish = 1;
        using (Run run = new Run(server, dataDir))
        {
            // Enters through the second card and holds a shot for 6 s, then shows the slot window.
            string screen = run.Do(EnterRoom.Replace("Content/0", "Content/0(Clone)#1") + "\ntouch 910 600\nwait 6\nrelease\nshow MainCanvas/FishUi/WLaBa(Clone)");
            // Gold just after the kill, before the slot is pulled.
            long gold = Me.Player.basic.gameMoney;
            // The slot window's Content holds a single child, 0.
            Assert.Contains("Content\n    0\n", screen.Replace("\r", ""));
            // The reels spin down for some 20 s (by frames, so longer on a busy machine), then the award shows in the
            // windfall window for 3 s.
            const string Award = "kuang\\s+Text \"(\\d+)\"";
            // Pulls the slot, then waits most of the spin.
            run.Do("click MainCanvas/FishUi/WLaBa(Clone)/Btn/0\nwait 15");
            // DoUntil repeats the poll every half second until the award text appears, because the
            // length of the spin depends on the frame rate.
            screen = run.DoUntil("wait 0.5\nshow MainCanvas/FishUi/WBaoFu(Clone)", o => System.Text.RegularExpressions.Regex.IsMatch(o, Award));
            long won = long.Parse(System.Text.RegularExpressions.Regex.Match(screen, Award).Groups[1].Value);
            Assert.InRange(won, 1, GameServer.Server.LaBaMax);
            // The check uses >= so that other gold gained in the meantime does not fail the test.
            Assert.True(Me.Player.basic.gameMoney >= gold + won);
        }
    }
}
