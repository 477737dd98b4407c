/*
 * Plays one client run from quick start through the first-pay pack to the WeChat button, then
 * checks both the screen it prints and the server afterwards. The Run is disposed before the log
 * is read, so the program has quit and its order requests are already in the log. The three log
 * lines cover the order being placed, its receipt and its unpaid result, but Contains does not
 * check their order. The pack stays unbought, the gold stays at the start amount, and the pack's
 * button is still offered.
 */
extern alias server;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The payment job J61 against the stand-in server, whose billing side answers unpaid.
public class PayTests
{
    [Fact]
    public void J61_APackPaidByWeChatGetsItsOrderAndEndsUnpaid()
    {
        // Path prefix shared by every hall window the script clicks or shows.
        const string C = "MainCanvas/content/";
        var log = new StringWriter();
        string dataDir = Directory.CreateTempSubdirectory("game").FullName;
        // The server writes to this StringWriter, and disposing the server at the end of this
        // block stops it after the log has been read.
        using (var server = new GameServer.Server { Log = log })
        {
            server.Start();
            using (Run run = new Run(server, dataDir))
            {
                string screen = run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2\nclick " + C + "HallMain(Clone)/Left/First\n" +
                    "wait 1\nclick " + C + "WFirstPay(Clone)/Bg/GetBtn\nwait 1\nclick " + C + "WPayWay(Clone)/Bg/Panel/WeChatBtn\nwait 0.5\n" +
                    "show MainCanvas/PayManage(Clone)\nshow " + C + "HallMain(Clone)/Top/Gold\nshow " + C + "WFirstPay(Clone)/Bg");
                Assert.Contains("Text \"订单未支付\"", screen);
                Assert.Contains("Text \"" + GameServer.Store.StartGold + "\"", screen);
                Assert.Contains("GetBtn [button]", screen);
                // The first-gift flag stays false because the payment ended unpaid.
                Assert.False(server.Store.Accounts[0].Player.mall.isFirstGiftBay);
            }
            // Reads the log while holding its lock, because the writer is shared with the running
            // server.
            lock (log)
            {
                string said = log.ToString();
                Assert.Contains("pay: order 1 for goods 52 of player 10001", said);
                Assert.Contains("pay: order 1 receipt 3", said);
                Assert.Contains("pay: order 1 unpaid", said);
            }
        }
        // Runs only if every assertion passed, so a failing test leaves its temporary directory
        // behind.
        Directory.Delete(dataDir, true);
    }
}
