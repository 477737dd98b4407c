extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using GameServer = server::GameServer;

// The poker jobs J56–J60 and the way back to the hall (J14), entered from the hall's featured-modes panel (J10, J13).
public class PokerTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string Table = "MainCanvas/ChessWorld(Clone)/Friedgoldenflower(Clone)/Bg";
    const string Windows = "MainCanvas/ChessWorld(Clone)";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("poker").FullName;

    public PokerTests()
    {
        // Seconds for the poker table, set before Start; J59 swaps in a shorter set.
        server.PokerSeconds = new[] { 6, 1, 6, 1 };
        server.Start();
    }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    // Quick start, the featured-modes panel, its poker button: about two seconds into the first betting state.
    Run Enter(string dir = null)
    {
        // J57 passes its own directory for a second client, which keeps that client's data apart
        // from the first one's.
        Run run = new Run(server, dir ?? dataDir);
        run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\nclick " + Hall + "/Center/1\nwait 0.5\nclick " +
            Hall + "/GM/FeaturPaly/Center/1/Btn0\nwait 2");
        return run;
    }

    GameServer.Account Player { get { return server.Store.Accounts[0]; } }

    // The cards a screen shows, in order: the back names the suit, the face the rank (card = (rank-1)*4 + suit-1).
    static int[] Cards(string screen)
    {
        // The back image's digit is the suit and the face's number is the rank. A back PK_2_0 with
        // a face number of 12 gives (12-1)*4 + 2-1 = 45.
        return Regex.Matches(screen, @"image PK_(\d)_0\s+num image PK_\d_(\d+)")
            .Select(m => (int.Parse(m.Groups[2].Value) - 1) * 4 + int.Parse(m.Groups[1].Value) - 1).ToArray();
    }

    [Fact]
    public void J56_TheTableShowsItsBankerPoolAndEachDesktopsCardsAtTheDraw()
    {
        using (Run run = Enter())
        {
            string screen = run.Do("show " + Table + "/TopBar/Player\nshow " + Table + "/GoldPool\nshow " + Table + "/Tips");
            Assert.Contains("name \"系统庄家\"", screen);
            Assert.Contains("Figure \"1,000,000\"", screen);
            Assert.Contains("请下注", screen);
            // Polls every half second until fifteen cards and five PX_ images are shown.
            screen = run.DoUntil("wait 0.5\nshow " + Table + "/Desktops\nshow " + Table + "/TopBar",
                o => Cards(o).Length == 15 && Regex.Matches(o, @"type image PX_").Count == 5);
            // The fifteen cards are all distinct, so no card is dealt twice in one draw.
            Assert.Equal(15, Cards(screen).Distinct().Count());
            Assert.Equal(5, Regex.Matches(screen, @"type image PX_[12]_[1-6]").Count);
        }
    }

    // An official banker may come with an id below 0: its name and money come from the packet, as for id 0.
    [Fact]
    public void J56_AnOfficialBankerWithANegativeIdShowsThePacketsNameAndMoney()
    {
        UnityEngine.Host.Reset();
        UnityEngine.GameObject bar = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load<UnityEngine.GameObject>("Friedgoldenflower/TopBar"));
        // The prefab is instantiated on its own, with no server, and the component is added by
        // hand so setBanker can be called directly.
        bar.AddComponent<FGFTopBar>().setBanker(new com.galvolor.plat.model.show.ShowGflowerActor { id = -1, name = "官方庄家", gameMoney = 2000000 });
        UnityEngine.Transform banker = bar.transform.FindChild("Player");
        Assert.Equal("官方庄家", banker.FindChild("name").GetComponent<UnityEngine.UI.Text>().text);
        // 2,000,000 shows as 200.00W, in the same way that 10,000 shows as 1.00W in J57.
        Assert.Equal("200.00W", banker.FindChild("Money").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void J57_SeatsShowWhoSitsAndFreeWhenTheyLeave()
    {
        string otherDir = Directory.CreateTempSubdirectory("poker").FullName;
        using (Run run = Enter())
        {
            // Sitting at seat 2 disables its button and shows the sitter's money in place of
            // SitDown.
            string seat = run.Do("click " + Table + "/SetPlayers/2\nwait 0.5\nshow " + Table + "/SetPlayers/2");
            Assert.Contains("2 [button] (disabled)", seat);
            Assert.Contains("Money \"1.00W\"", seat);
            Assert.DoesNotContain("SitDown", seat);
            using (Run other = Enter(otherDir))
            {
                // The second client sees seat 2 taken and sits at seat 3, and the first client
                // then sees seat 3 taken too.
                Assert.DoesNotContain("SitDown", other.Do("click " + Table + "/SetPlayers/3\nwait 0.5\nshow " + Table + "/SetPlayers/2"));
                Assert.Contains("3 [button] (disabled)", run.Do("wait 0.5\nshow " + Table + "/SetPlayers/3"));
                other.Do("click " + Table + "/Menu/menuBG/exit\nwait 1");
            }
            // After the second client exits, seat 3 offers SitDown again to the first client.
            seat = run.Do("wait 0.5\nshow " + Table + "/SetPlayers/3");
            Assert.Contains("3 [button]\n  SitDown", seat);
        }
        Directory.Delete(otherDir, true);
    }

    [Fact]
    public void J58_ABetShowsOnTheDesktopIsSettledByTheRankingAndIsRefusedOutsideTheBettingState()
    {
        using (Run run = Enter())
        {
            // Clicking desktop 0 during betting places a bet of 1000.
            Assert.Contains("MyNum \"1000\"", run.Do("click " + Table + "/Desktops/0\nwait 0.5\nshow " + Table + "/Desktops/0"));
            // Waits for the draw's win or loss text on desktop 0, then clicks desktop 1, which is
            // refused because betting is over.
            string draw = run.DoUntil("wait 0.5\nshow " + Table + "/Desktops/0\nshow " + Table + "/TopBar/Pai",
                o => Regex.IsMatch(o, "WinText \"\\+|FailText \"-")) + run.Do("click " + Table + "/Desktops/1\nshow MainCanvas/NotifyManage");
            int[] cards = Cards(draw);
            // Desktop 0 comes before TopBar/Pai in the screen, so the first three cards are the
            // bet hand and the next three are the banker's.
            bool win = GameServer.Server.HandScore(cards.Take(3).ToArray()) > GameServer.Server.HandScore(cards.Skip(3).ToArray());
            Assert.Contains(win ? "WinText \"+1000\"" : "FailText \"-1000\"", draw);
            // Starting from 10000, the 1000 bet is won or lost exactly once.
            Assert.Equal(win ? 11000 : 9000, Player.Player.basic.gameMoney);
            Assert.Contains("现在不是下注时间", draw);
        }
    }

    [Fact]
    public void TheDrawRanksHandsInTheThreeCardOrder()
    {
        // card = (rank-1)*4 + suit; rank 1 is the ace.
        Func<int[], long> score = GameServer.Server.HandScore;
        Assert.True(score(new[] { 0, 4, 8 }) > score(new[] { 4, 8, 13 }));     // A-2-3 same suit beats a plain 2-3-4 straight
        Assert.True(score(new[] { 4, 8, 13 }) > score(new[] { 1, 2, 45 }));    // a straight beats a pair of aces
        Assert.True(score(new[] { 0, 4, 9 }) < score(new[] { 48, 44, 41 }));    // A-2-3 is the lowest straight
        Assert.True(score(new[] { 1, 2, 40 }) > score(new[] { 48, 49, 36 }));   // pair of aces beats pair of kings
        Assert.True(score(new[] { 4, 5, 6 }) > score(new[] { 0, 48, 44 }));     // three twos beat A-K-Q of a suit
    }

    [Fact]
    public void J59_AQueuedPlayerBecomesBankerAndMayNotBet()
    {
        // A shorter set of seconds, so the turn as banker comes round sooner.
        server.PokerSeconds = new[] { 3, 1, 1, 1 };
        using (Run run = Enter())
        {
            // shangzhuang opens WKamisho, and its button puts the player in the banker queue.
            run.Do("click " + Table + "/TopBar/shangzhuang\nwait 0.5\nclick " + Windows + "/WKamisho(Clone)/Bg/kamishobutton");
            // Waits until the server names this account as banker and the betting tip shows again.
            run.DoUntil("wait 0.2\nshow " + Table + "/Tips", o => server.Table.Banker == Player && o.Contains("请下注"));
            Assert.Same(Player, server.Table.Banker);
            string screen = run.Do("show " + Table + "/TopBar/Player\nclick " + Table + "/Desktops/0\nshow MainCanvas/NotifyManage");
            Assert.Contains("name \"" + Player.Player.basic.name + "\"", screen);
            Assert.Contains("庄家不能下注", screen);
        }
    }

    [Fact]
    public void J60_ChatShowsOnTheTableAndThePlayerListCountsThePlayers()
    {
        using (Run run = Enter())
        {
            string screen = run.Do("click " + Table + "/Chat\ntype " + Windows + "/WChat(Clone)/Bg/Input/InputField hello\nclick " + Windows +
                "/WChat(Clone)/Bg/Input/SendBtn\nclick " + Table + "/Role\nwait 1\nshow " + Table + "/displayNewInformation\nshow " + Windows + "/WPlayerList(Clone)/Bg/PNumber");
            // The sent line appears in the new-information text after a colon.
            Assert.Contains(": hello\"", screen);
            Assert.Contains("PNumber \"1\"", screen);
        }
    }

    [Fact]
    public void J14_ExitReturnsToTheHall()
    {
        using (Run run = Enter())
        {
            string hall = run.Do("click " + Table + "/Menu/menuBG/exit\nwait 3\nshow " + Hall + "/Top/Gold");
            // Gold in the hall is still the starting 10000, since no bet was placed.
            Assert.Contains("Text \"10000\"", hall);
            // On exit the server moves the account from the game to the hall and empties the
            // table.
            Assert.Null(Player.Game);
            Assert.NotNull(Player.Hall);
            Assert.Empty(server.Table.Players);
        }
    }
}
