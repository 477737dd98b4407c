/*
 * Run starts the Start.dll program as a child process with its standard input and output
 * redirected. Do writes a command script followed by a sentinel show and collects output lines
 * until the program reports that the sentinel path was not found. DoUntil repeats a script until a
 * predicate accepts the output, which allows for slow machines. SessionTests gives each test its
 * own server and data directory, and checks the login, register, hall, push and quit flows through
 * both the screen and the server's account store.
 */
extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;
using GameServer = server::GameServer;

// A run of the start program, as the README runs it: its console fed line by line, its screen read back.
sealed class Run : IDisposable
{
    readonly Process process;

    public Run(GameServer.Server server, string dataDir)
    {
        // The program is Start.dll next to the test assembly, run through dotnet in the data
        // directory.
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Start.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            WorkingDirectory = dataDir, StandardOutputEncoding = Encoding.UTF8,
        };
        // Points the http_proxy variable at the server's HTTP port, so the program's HTTP requests
        // go to the test server.
        info.Environment["http_proxy"] = "http://127.0.0.1:" + server.HttpPort;
        info.Environment["GAME_DATA_DIR"] = dataDir;
        process = Process.Start(info);
        // Standard error is read and discarded so that a full error pipe cannot block the program.
        process.ErrorDataReceived += (s, e) => { };
        process.BeginErrorReadLine();
    }

    // Runs the commands and gives back what they printed.
    public string Do(string commands)
    {
        // The sentinel path does not exist, so its "not found" line marks where this script's
        // output ends.
        process.StandardInput.WriteLine(commands + "\nshow end-of-commands");
        process.StandardInput.Flush();
        StringBuilder output = new StringBuilder();
        string line;
        while ((line = process.StandardOutput.ReadLine()) != null && line != "not found: end-of-commands") output.AppendLine(line);
        return output.ToString();
    }

    // Runs the commands (a wait and a show) again until what they print is done, for what a busy machine shows late.
    public string DoUntil(string commands, Func<string, bool> done, int tries = 60)
    {
        string output = Do(commands);
        // The first Do counts as one try, so the default of 60 with a half-second wait gives at
        // least 30 seconds.
        for (int i = 1; i < tries && !done(output); i++) output = Do(commands);
        return output;
    }

    // Whether the program has ended by itself within a few seconds.
    public bool Ended() { return process.WaitForExit(10000); }

    // The end of input quits the program.
    public void Dispose()
    {
        process.StandardInput.Close();
        // Closing input makes the program quit; if it has not exited within 20 seconds it is
        // killed.
        if (!process.WaitForExit(20000)) process.Kill();
    }
}

// The session jobs J1–J8 against the stand-in server on free loopback ports.
public class SessionTests : IDisposable
{
    const string Login = "MainCanvas/LoginPrefab";
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    // Login sends nothing in its first three seconds.
    const string Started = "wait 3.5";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("game").FullName;

    public SessionTests() { server.Start(); }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    /// <summary>
    /// Every Run in a test shares that test's data directory, so a later run sees what an earlier
    /// run stored.
    /// </summary>
    Run Start() { return new Run(server, dataDir); }

    string EnterHall(Run run)
    {
        // Quick-starts and returns the hall's top bar.
        return run.Do(Started + "\nclick " + Login + "/Main/startBtn\nwait 2\nshow " + Hall + "/Top");
    }

    [Fact]
    public void J1_StartInfoPermissionsShapeTheLoginScreen()
    {
        // Removing LoginQuit from the permission list has to remove the login screen's exit
        // button.
        server.Permissions = server.Permissions.Replace("LoginQuit,", "");
        using (Run run = Start())
        {
            string screen = run.Do(Started + "\nshow " + Login + "/Main");
            Assert.Contains("loginBtn [button]", screen);
            Assert.DoesNotContain("ExitBtn", screen);
        }
    }

    [Fact]
    public void J2_RegisterRefusesAMismatchedRepeatThenEntersTheHall()
    {
        // A first run quick-starts and quits before a second run with the same data directory
        // switches account and registers.
        using (Run run = Start()) EnterHall(run);
        using (Run run = Start())
        {
            string screen = run.Do(Started + "\nclick " + Login + "/Main/username/change\nclick " + Login + "/List/List/create\n" +
                "type " + Login + "/Create/content/username alice\ntype " + Login + "/Create/content/password secret\n" +
                "type " + Login + "/Create/content/repeat other\nclick " + Login + "/Create/content/determine\nwait 1\nshow MainCanvas/NotifyManage");
            // The mismatched repeat must not create an account.
            Assert.Null(server.Store.ByName("alice"));
            Assert.Contains("两次输入的密码不一致", screen);
            // Corrects the repeat field only, then confirms again.
            screen = run.Do("type " + Login + "/Create/content/repeat secret\nclick " + Login + "/Create/content/determine\nwait 2\nshow " + Hall + "/Top");
            Assert.Contains("Name \"" + server.Store.ByName("alice").Player.basic.name + "\"", screen);
        }
    }

    [Fact]
    public void J2_LoginWithAWrongPasswordIsRefused()
    {
        GameServer.Account bob = server.Store.Create("bob", "right", "elsewhere", false);
        using (Run run = Start())
        {
            string screen = run.Do(Started + "\nclick " + Login + "/Main/Btns/loginBtn\ntype " + Login + "/Login/content/username bob\n" +
                "type " + Login + "/Login/content/password wrong\nclick " + Login + "/Login/content/determine\nwait 3.5\nshow " + Hall + "\nshow MainCanvas/NotifyManage");
            // Until login succeeds, the hall stays inactive and the server has no hall for bob.
            Assert.Contains("(not active)", screen);
            Assert.Contains("用户名或密码错误", screen);
            Assert.Null(bob.Hall);
            screen = run.Do("type " + Login + "/Login/content/password right\nclick " + Login + "/Login/content/determine\nwait 2\nshow " + Hall + "/Top");
            Assert.Contains("Name \"" + bob.Player.basic.name + "\"", screen);
        }
    }

    [Fact]
    public void J3_OffTheDeviceTheLoginScreenOffersQuickStartNotTheSdk()
    {
        using (Run run = Start())
        {
            string screen = run.Do(Started + "\nshow " + Login + "/Main");
            Assert.Contains("startBtn [button]", screen);
            Assert.DoesNotContain("YYB", screen);
        }
    }

    [Fact]
    public void J4_QuickStartEntersTheHallWithThePlayersNameAndGold()
    {
        using (Run run = Start())
        {
            string top = EnterHall(run);
            GameServer.Account a = server.Store.Accounts[0];
            Assert.Contains("Name \"" + a.Player.basic.name + "\"", top);
            Assert.Contains("Text \"" + GameServer.Store.StartGold + "\"", top);
            Assert.NotNull(a.Hall);
        }
    }

    [Fact]
    public void J7_APlayerDataPushShowsInTheHall()
    {
        using (Run run = Start())
        {
            EnterHall(run);
            GameServer.Account a = server.Store.Accounts[0];
            a.Player.basic.gameMoney = 12345;
            // Changes the gold on the server and pushes the basic module, then the hall must show
            // the new value.
            server.Push(a, 0, GameServer.Module.Basic);
            Assert.Contains("Text \"12345\"", run.Do("wait 0.5\nshow " + Hall + "/Top/Gold"));
        }
    }

    [Fact]
    public void J8_QuitLeavesTheServer()
    {
        GameServer.Account a;
        using (Run run = Start())
        {
            EnterHall(run);
            a = server.Store.Accounts[0];
            Assert.NotNull(a.Hall);
        }
        // Disposing the Run closes the program's input, and by then the server has cleared the
        // account's hall.
        Assert.Null(a.Hall);
    }
}
