/*
 * Covers the hall's arena lists, entering and leaving rooms, fish spawning and shooting, by
 * scripting the client against an in-process GameServer.Server. Some tests seed server.Rooms with
 * another account in seat 0, or change server timing fields such as HitsToKill or TideEvery,
 * before any client starts, so the first screens already reflect them. Start opens a Run on the
 * shared server, and a test can pass its own directory to run a second client beside the first.
 * Assertions read both the show dumps and the server's Store and Room state.
 */
extern alias server;
using System;
using System.IO;
using System.Linq;
using Xunit;
using GameServer = server::GameServer;

// The fishing jobs J9–J15 and J43–J46 against the stand-in server on free loopback ports.
public class FishTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    /// <summary>
    /// The classic list's content node; cards are addressed below it by child name.
    /// </summary>
    const string Cards = Hall + "/GM/Classic/Scroll View/Viewport/Content";
    const string Ui = "MainCanvas/FishUi/uiPanel";
    // Quick start into the hall, then the classic list (Login sends nothing in its first three seconds).
    const string ToClassic = "wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\nclick " + Hall + "/Center/0\nwait 0.5";
    // The first card, arena 1001; the fishing scene loads its bundles and fish over a few seconds.
    const string EnterFirst = "click " + Cards + "/0\nwait 5";
    // A touch straight above the first seat's cannon (the stand-in places UI from its parent's centre, without anchors,
    // so it stands at x 2.7) aims up across the fish's road (z 2).
    const string Fire = "touch 910 600";
    /// <summary>
    /// Created per test instance, and started by the constructor.
    /// </summary>
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("fish").FullName;

    public FishTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    /// <summary>
    /// A null directory falls back to the test's own dataDir; J43 passes a second directory for its
    /// second client.
    /// </summary>
    Run Start(string dir = null) { return new Run(server, dir ?? dataDir); }

    [Fact]
    public void J9_TheClassicListShowsEachArenasPlayersAndTheRichestAsChampion()
    {
        // Created before the client logs in, so it takes Accounts[0] and the quick-start account
        // comes after it.
        GameServer.Account other = server.Store.Create("other", "pw", "elsewhere", false);
        // Twice the starting gold makes this account the richest in its arena.
        other.Player.basic.gameMoney = 2 * GameServer.Store.StartGold;
        var room = new GameServer.Room { Id = 99, Arena = 1002, GameId = GameServer.Server.FishGame };
        room.Seats[0] = other;
        // Added before the client starts, so the classic list already includes this room.
        server.Rooms.Add(room);
        using (Run run = Start())
        {
            // Arena 1002's card is the clone "0(Clone)", and the extra second lets the list
            // arrive.
            string card = run.Do(ToClassic + "\nwait 1\nshow " + Cards + "/0(Clone)");
            Assert.Contains("Hall_SC_1002(Clone)", card);
            Assert.Contains("Text \"" + other.Player.basic.name + "\"", card);
            // The card's Number child shows one player.
            Assert.Contains("Number\n    Text \"1\"", card.Replace("\r", ""));
        }
    }

    // The hall's arena buttons that ask for the room list are bound in the editor, not in the code: the list comes unasked here.
    [Fact]
    public void J12_TheSeatSelectionEntersTheRoomPicked()
    {
        GameServer.Account other = server.Store.Create("other", "pw", "elsewhere", false);
        var room = new GameServer.Room { Id = 99, Arena = 1002, GameId = GameServer.Server.FishGame };
        room.Seats[0] = other;
        server.Rooms.Add(room);
        using (Run run = Start())
        {
            run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2");
            // Accounts[1], because "other" was created first.
            GameServer.Account me = server.Store.ByName(server.Store.Accounts[1].Name);
            // The server pushes arena 1002's room list on this account's hall connection without
            // being asked.
            me.Hall.Send(server::MesOpcode.GET_ROOM_LIST, server.RoomList(1002));
            string screen = run.Do("wait 1\nshow MainCanvas/content/WSeatSelection(Clone)/bg/roomList");
            // One of the four seats is taken.
            Assert.Contains("Text \"1/4\"", screen);
            run.Do("click MainCanvas/content/WSeatSelection(Clone)/bg/roomList/Viewport/Content/0\nwait 5");
            // With seat 0 taken, the joining player is expected at SeatOf 2; J13 gets 1 in an
            // empty room.
            Assert.Equal(2, room.SeatOf(me));
        }
    }

    [Fact]
    public void J13_J14_EnteringAClassicRoomReachesFishWorldInItsSeatAndLeavingReturnsToTheHall()
    {
        using (Run run = Start())
        {
            string screen = run.Do(ToClassic + "\n" + EnterFirst + "\nshow " + Ui);
            GameServer.Account me = server.Store.Accounts[0];
            GameServer.Room room = server.RoomOf(me);
            // Arena and seat are compared together: arena 1001, seat 1.
            Assert.Equal(new[] { 1001, 1 }, new[] { room.Arena, room.SeatOf(me) });
            Assert.Contains("Barbette image 3001", screen);
            Assert.Contains("GoldText \"" + GameServer.Store.StartGold + "\"", screen);
            // Inside a room the account has a Game connection and no Hall connection; leaving
            // swaps them back.
            Assert.NotNull(me.Game);
            Assert.Null(me.Hall);
            // Exits through the room menu, then reads the hall's top gold, which is unchanged.
            screen = run.Do("click " + Ui + "/menu(Clone)/menuBG/exit\nwait 3\nshow " + Hall + "/Top/Gold");
            Assert.Contains("Text \"" + GameServer.Store.StartGold + "\"", screen);
            Assert.Null(server.RoomOf(me));
            Assert.NotNull(me.Hall);
        }
    }

    [Fact]
    public void J10_TheFeaturedArenaEntersItsRoomWithoutCoinBoxes()
    {
        using (Run run = Start())
        {
            // Center/1 opens the featured games, and Btn0 on its first entry enters the room.
            string screen = run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\nclick " + Hall + "/Center/1\nwait 0.5\n" +
                "click " + Hall + "/GM/FeaturPaly/Center/0/Btn0\nwait 5\nshow " + Ui);
            Assert.Equal(1024, server.RoomOf(server.Store.Accounts[0]).Arena);
            Assert.Contains("Barbette image 3001", screen);
            // Unlike the classic room, this room has no showMoney box.
            Assert.DoesNotContain("showMoney(Clone)", screen);
        }
    }

    [Fact]
    public void J11_J15_AMatchArenaIsEnteredFromTheHallAndChangedToFromARoom()
    {
        // A shared suffix: the room reaches it under FishUi, the hall under content.
        const string FirstMatch = "/WArena(Clone)/arena/bg/Button";
        using (Run run = Start())
        {
            GameServer.Account me;
            // From a classic room, the sports button opens the match list and its first button
            // changes the room.
            string screen = run.Do(ToClassic + "\n" + EnterFirst + "\nclick " + Ui + "/sports(Clone)\nwait 1\nclick MainCanvas/FishUi" + FirstMatch +
                "\nwait 6\nshow " + Ui);
            me = server.Store.Accounts[0];
            Assert.Equal(1004, server.RoomOf(me).Arena);
            Assert.Contains("signUp(Clone)", screen);
            // Only one room exists, so changing arena moved the player out of 1001 rather than
            // leaving it behind.
            Assert.Single(server.Rooms);
            // Leaves the room, then enters the same match from the hall's third centre button.
            run.Do("click " + Ui + "/menu(Clone)/menuBG/exit\nwait 3\nclick " + Hall + "/Center/2\nwait 1\nclick MainCanvas/content" + FirstMatch + "\nwait 5");
            Assert.Equal(1004, server.RoomOf(me).Arena);
        }
    }

    [Fact]
    public void J43_J45_PlayersEnteringAndLeavingTheRoomTakeAndFreeTheirCannonsAndTheirShotsAreSeen()
    {
        // A separate directory for the second client, deleted in finally even if an assertion
        // fails.
        string otherDir = Directory.CreateTempSubdirectory("fish").FullName;
        try
        {
            using (Run run = Start())
            {
                run.Do(ToClassic + "\n" + EnterFirst);
                using (Run other = Start(otherDir))
                {
                    other.Do(ToClassic + "\n" + EnterFirst);
                    Assert.Equal(2, server.RoomOf(server.Store.Accounts[0]).Players.Count());
                    // Of four seats, two are taken, so two cannons show Wait.
                    Assert.Equal(2, Waiting(run.Do("wait 0.5\nshow " + Ui)).Length);
                    // J45: the other player's shots fly in this room too.
                    other.Do(Fire + "\nwait 1\nrelease");
                    // 0.3 s later the first client's shell layer holds the other player's shell.
                    Assert.Contains("Shell_2001(Clone)", run.Do("wait 0.3\nshow AllShell"));
                    other.Do("click " + Ui + "/menu(Clone)/menuBG/exit\nwait 2");
                }
                // After the other client exits, its seat frees: three cannons wait.
                Assert.Equal(3, Waiting(run.Do("wait 0.5\nshow " + Ui)).Length);
            }
        }
        finally { Directory.Delete(otherDir, true); }
    }

    // The empty seats' cannons show their "Wait" sign.
    static string[] Waiting(string screen)
    {
        // Counts dump lines that read exactly "Wait" after trimming, which relies on the dump
        // printing one node per line.
        return screen.Split('\n').Where(l => l.Trim() == "Wait").ToArray();
    }

    [Fact]
    public void J44_FishGroupsArriveOnTheirRoad()
    {
        using (Run run = Start())
        {
            string screen = run.Do(ToClassic + "\n" + EnterFirst + "\nshow AllFish");
            // At least a full group of the first fish kind must be on screen, and the server's
            // room must track as many.
            Assert.True(screen.Split('\n').Count(l => l.Trim() == "Fish_1(Clone)") >= GameServer.Server.GroupSize);
            Assert.True(server.RoomOf(server.Store.Accounts[0]).Fish.Count >= GameServer.Server.GroupSize);
        }
    }

    [Fact]
    public void J44_AFishTideSweepsTheFishAway()
    {
        // A tide every third group, with groups 4 s apart.
        server.TideEvery = 3;
        server.SpawnMillis = 4000;
        using (Run run = Start())
        {
            // Waits a further 5 s in the room, then shows the event notice and the fish.
            string screen = run.Do(ToClassic + "\n" + EnterFirst + "\nwait 5\nshow MainCanvas/FishUi/WEventTips(Clone)\nshow AllFish");
            Assert.Contains("fishTide", screen);
            // The tide hurries the two groups before it off their road; the next group is of the third kind.
            Assert.DoesNotContain("Fish_1", screen);
            Assert.DoesNotContain("Fish_2", screen);
            // The server's own fish list is also empty after the sweep.
            Assert.Empty(server.RoomOf(server.Store.Accounts[0]).Fish);
        }
    }

    [Fact]
    public void J44_TheBossIsAnnouncedAndSwimsAlone()
    {
        // Here the tide interval is 4, and the second group is the boss.
        server.TideEvery = 4;
        using (Run run = Start())
        {
            // The second group, 3.5 s after the room opens, is the boss; its notice stays 1.2 s.
            string screen = run.Do(ToClassic + "\nclick " + Cards + "/0\nwait 3.9\nshow MainCanvas/FishUi/WEventTips(Clone)\nshow AllFish");
            Assert.Contains("fishName image ET_Name_29", screen);
            // Exactly one Fish_29 line is present.
            Assert.Single(screen.Split('\n'), l => l.Trim() == "Fish_29(Clone)");
        }
    }

    [Fact]
    public void J45_J46_ShotsCostTheBetAndAKilledFishPaysItsAwardIntoTheGold()
    {
        // One hit kills a fish.
        server.HitsToKill = 1;
        using (Run run = Start())
        {
            // After a second of holding fire, gold is already below StartGold, so each shot is
            // charged up front.
            run.Do(ToClassic + "\n" + EnterFirst + "\n" + Fire + "\nwait 1");
            GameServer.Account me = server.Store.Accounts[0];
            Assert.True(me.Player.basic.gameMoney < GameServer.Store.StartGold);
            // Holds fire 9 s longer to make a kill, then reads the award box.
            string screen = run.Do("wait 9\nrelease\nwait 1\nshow " + Ui + "/showMoney(Clone)");
            // The award tip must be one of +2, +5, +10 or +20.
            Assert.Matches("TipsText \"\\+(2|5|10|20)\"", screen);
            // The box's gold matches the account's balance.
            Assert.Contains("GoldText \"" + me.Player.basic.gameMoney + "\"", screen);
        }
    }

    [Fact]
    public void J45_FiringWithTooLittleGoldIsRefusedWithTheNotice()
    {
        using (Run run = Start())
        {
            run.Do(ToClassic);
            GameServer.Account me = server.Store.Accounts[0];
            // Zeroed after the classic list opens but before the room is entered.
            me.Player.basic.gameMoney = 0;
            // Tries to fire, then shows the notice manager and the shell layer.
            string screen = run.Do(EnterFirst + "\n" + Fire + "\nwait 1\nrelease\nshow MainCanvas/NotifyManage\nshow AllShell");
            Assert.Contains("金币不足", screen);
            // No shell was spawned for the refused shot.
            Assert.DoesNotContain("Shell_2001", screen);
        }
    }

    // J23's lucky bag sits in the room's HUD: its first click fetches the goods, the next opens the offer, whose buy hands
    // over to payment.
    [Fact]
    public void J23_TheRoomsLuckyBagOpensItsOfferAndHandsTheBuyToPayment()
    {
        using (Run run = Start())
        {
            // Two clicks on the bag, then Buy in its offer window.
            string screen = run.Do(ToClassic + "\n" + EnterFirst + "\nclick " + Ui + "/luckBag(Clone)/Bg\nclick " + Ui + "/luckBag(Clone)/Bg\nwait 1\n" +
                "click MainCanvas/FishUi/WLuckBag(Clone)/Bg/BuyBtn\nwait 1\nshow MainCanvas");
            Assert.Contains("WLuckBag(Clone)", screen);
            Assert.Contains("WPayWay(Clone)", screen);
            // The buy only opens WPayWay; the gold is untouched.
            Assert.Equal(GameServer.Store.StartGold, server.Store.Accounts[0].Player.basic.gameMoney);
        }
    }
}
