/*
 * Drives the hall's shop, bag, mail, VIP, forge, redeem and offer windows through one client run
 * per test. EnterHall quick-starts and sets me to the newest account, so accounts made before it,
 * such as bob, are not mistaken for it. Tests change server-side player data and Push a module so
 * the client refreshes it, then check both the printed windows and the bag counts, gold and flags
 * on the server. Dispose closes the run only if a test started one, then stops the server and
 * deletes the directory.
 */
extern alias server;
using System;
using System.IO;
using Xunit;
using GameServer = server::GameServer;

// The hall's shop jobs J17–J23 against the stand-in server, through their windows.
public class ShopTests : IDisposable
{
    const string Hall = "MainCanvas/content/HallMain(Clone)";
    const string Box = "MainCanvas/NotifyManage/boxParent/NotifyBox(Clone)/Panel/bg/bg2";
    const string Bag = "MainCanvas/content/WBag(Clone)/bg";
    const string Cells = Bag + "/Scroll View/Viewport/Content";
    readonly GameServer.Server server = new GameServer.Server();
    readonly string dataDir = Directory.CreateTempSubdirectory("game").FullName;
    /// <summary>
    /// Both stay null until EnterHall runs.
    /// </summary>
    Run run;
    GameServer.Account me;

    public ShopTests() { server.Start(); }

    public void Dispose()
    {
        if (run != null) run.Dispose();
        server.Dispose();
        Directory.Delete(dataDir, true);
    }

    // Quick start into the hall; the new player is `me`.
    void EnterHall()
    {
        run = new Run(server, dataDir);
        run.Do("wait 3.5\nclick MainCanvas/LoginPrefab/Main/startBtn\nwait 2");
        // The newest account is the quick-start one, even when a test created another account
        // first.
        me = server.Store.Accounts[server.Store.Accounts.Count - 1];
    }

    /// <summary>
    /// Count of the first bag entry with this template id, or 0 if there is none.
    /// </summary>
    long Count(GameServer.Account a, int tmplId)
    {
        var it = a.Player.bag.item.Find(x => x.tmplId == tmplId);
        return it == null ? 0 : it.num;
    }

    [Fact]
    public void J21_AMallBuyTakesTheGoldAndTheBagThenHoldsTheGoods()
    {
        EnterHall();
        const string Mall = "MainCanvas/content/WMall(Clone)/Bg";
        // Opens the shop, picks tab 3 and presses buy on its first item, which opens a confirm box
        // stating a 2000-gold price.
        string screen = run.Do("click " + Hall + "/Bottom/Shop\nwait 1\nclick " + Mall + "/TgGroup/3\nclick " + Mall +
            "/Scroll View/Viewport/Content/0/Show/Btn\nwait 0.5\nshow " + Box);
        Assert.Contains("确定花费2000金币购买宝箱吗？", screen);
        screen = run.Do("click " + Box + "/buttons/yesButton\nwait 1\nshow " + Mall + "/Top/Gold\nclick " + Mall +
            "/Top/BackBtn\nclick " + Hall + "/Bottom/Buttons/Bag\nwait 1\nshow " + Cells + "/0(Clone)#5");
        // Gold drops from 10000 to 8000, and the box cell's count goes from 1 to 2.
        Assert.Contains("Text \"8000\"", screen);
        Assert.Matches("icon image 4001\\s+numText \"2\"", screen);
        // RMB goods (the gem tab the hall opens) stop at the payment window.
        screen = run.Do("click " + Bag + "/close\nclick " + Hall + "/Bottom/Shop\nwait 1\nclick " + Mall + "/TgGroup/2\nclick " + Mall +
            "/Scroll View/Viewport/Content/0/Show/Btn\nwait 1\nshow MainCanvas/content/WPayWay(Clone)");
        Assert.Contains("AliPayBtn [button]", screen);
        // Gem goods only open the payment window, so the gems stay at the start amount.
        Assert.Equal(GameServer.Store.StartGems, me.Player.basic.realMoney);
    }

    [Fact]
    public void J21_ABuyWithTooLittleGoldChangesNothing()
    {
        EnterHall();
        // Lowers the gold to 100 and pushes it, so the client already knows about the shortfall
        // before it tries to buy.
        me.Player.basic.gameMoney = 100;
        server.Push(me, 0, GameServer.Module.Basic);
        const string Mall = "MainCanvas/content/WMall(Clone)/Bg";
        string screen = run.Do("wait 0.5\nclick " + Hall + "/Bottom/Shop\nwait 1\nclick " + Mall + "/TgGroup/3\nclick " + Mall +
            "/Scroll View/Viewport/Content/0/Show/Btn\nwait 0.5\nclick " + Box + "/buttons/yesButton\nwait 1\nshow " + Mall + "/Top/Gold");
        Assert.Contains("Text \"100\"", screen);
        // The bag still holds its one box.
        Assert.Equal(1, Count(me, GameServer.Server.Box));
    }

    [Fact]
    public void J17_BagEquipsOpensABoxDecomposesAndSynthesizes()
    {
        EnterHall();
        // Cells by the client's order: warhead, cannons 2001 and 2002, horn, stones, box, skill shards.
        run.Do("click " + Hall + "/Bottom/Buttons/Bag\nwait 1\nclick " + Cells + "/0(Clone)#2\nclick " + Bag + "/details/Button/Button0\n" +
            "click " + Cells + "/0(Clone)#5\nclick " + Bag + "/details/Button/Button0\nwait 1");
        Assert.Equal(2002, me.Player.fish.weaponId);
        Assert.Equal(GameServer.Store.StartGold + GameServer.Server.BoxGold, me.Player.basic.gameMoney);
        // Decomposes the stones in cell #4 through a confirm box, then presses Button1 on cell #5
        // and synthesizes in the window that opens.
        string screen = run.Do("click " + Cells + "/0(Clone)#4\nclick " + Bag + "/details/Button/Button1\nwait 0.5\nshow " + Box +
            "\nclick " + Box + "/buttons/yesButton\nwait 1\nclick " + Cells + "/0(Clone)#5\nclick " + Bag + "/details/Button/Button1\nwait 1\n" +
            "click MainCanvas/content/WSynthetic(Clone)/bg/content/Button\nwait 1\nshow " + Cells);
        Assert.Contains("确定分解10个锻造石吗？", screen);
        Assert.Contains("icon image 5005", screen);
        Assert.Contains("icon image 4022", screen);
        // After the 10-stone decomposition, no stones are left.
        Assert.Equal(0, Count(me, GameServer.Server.Stone));
    }

    [Fact]
    public void J17_DecomposingTooFewShowsTheNeededCount()
    {
        EnterHall();
        // Three stones are fewer than the five needed, so the notice names the count and the bag
        // keeps all three.
        me.Player.bag.item.Find(x => x.tmplId == GameServer.Server.Stone).num = 3;
        server.Push(me, 0, GameServer.Module.Bag);
        string screen = run.Do("wait 0.5\nclick " + Hall + "/Bottom/Buttons/Bag\nwait 1\nclick " + Cells + "/0(Clone)#4\nclick " + Bag +
            "/details/Button/Button1\nwait 0.5\nshow MainCanvas/NotifyManage");
        Assert.Contains("分解需要5个锻造石", screen);
        Assert.Equal(3, Count(me, GameServer.Server.Stone));
    }

    [Fact]
    public void J17_GivingWarheadsMovesThemToTheOtherPlayer()
    {
        // bob is made before EnterHall, so he is not the newest account and me stays the
        // quick-start player.
        GameServer.Account bob = server.Store.Create("bob", "pw", "elsewhere", false);
        long had = Count(bob, 4031);
        EnterHall();
        const string Give = "MainCanvas/content/WGiveWarhead(Clone)/Bg/Center";
        // Cell 0 holds the warheads; the script raises the count once, enters bob's id, confirms
        // and accepts, then shows notices.
        string screen = run.Do("click " + Hall + "/Bottom/Buttons/Bag\nwait 1\nclick " + Cells + "/0\nclick " + Bag +
            "/details/Button/Button0\nwait 1\nclick " + Give + "/Number/Add\ntype " + Give + "/PlayerID/InputField " + bob.Id + "\nclick " +
            Give + "/ConfirmBtn\nclick " + Give + "/bg2/buttons/yesButton\nwait 1\nshow MainCanvas/NotifyManage");
        // Two warheads move, three stay, and a shortage notice appears as well.
        Assert.Equal(had + 2, Count(bob, 4031));
        Assert.Equal(3, Count(me, 4031));
        Assert.Contains("弹头数量不足", screen);
    }

    [Fact]
    public void J19_TheAttachmentMovesIntoTheBagAndTheMailGoes()
    {
        EnterHall();
        const string Mail = "MainCanvas/content/WMailbox(Clone)";
        // Takes the first mail's attachment, reopens the mail to show its text, takes again, then
        // shows the whole mailbox.
        string screen = run.Do("click " + Hall + "/Bottom/Buttons/Mailbox\nwait 1\nclick " + Mail + "/bg/Scroll View/Viewport/Content/0\n" +
            "click " + Mail + "/DetailsPanel/bg/bluebg/btns/getBtn\nwait 1\nclick " + Mail + "/bg/Scroll View/Viewport/Content/0\n" +
            "show " + Mail + "/DetailsPanel/bg/bluebg\nclick " + Mail + "/DetailsPanel/bg/bluebg/btns/getBtn\nwait 1\nshow " + Mail);
        Assert.Equal(2, Count(me, GameServer.Server.Crystal));
        Assert.Contains("兑换码：" + GameServer.Server.RedeemCode, screen);
        Assert.Empty(me.Player.mailbox.mail);
        // Searching only after the last mailbox heading checks the final show, which must list no
        // mail titles.
        Assert.DoesNotContain("title", screen.Substring(screen.LastIndexOf("WMailbox(Clone)")));
    }

    [Fact]
    public void J22_TheVipGiftOfTheOwnLevelGoesIntoTheBagOnce()
    {
        EnterHall();
        const string Vip = "MainCanvas/content/WVIP(Clone)/Bg";
        // At VIP level 0 the get button gives nothing.
        run.Do("click " + Hall + "/Left/VIP\nwait 1\nclick " + Vip + "/Centre/GetBtn\nwait 1");
        Assert.Equal(0, Count(me, 2003));
        me.Player.mall.vip = 1;
        me.Player.mall.vipExp = 10;
        server.Push(me, 0, GameServer.Module.Mall);
        // Two clicks at level 1 must still give the gift only once.
        string screen = run.Do("wait 0.5\nclick " + Vip + "/Centre/GetBtn\nwait 1\nclick " + Vip + "/Centre/GetBtn\nwait 1\nshow " + Vip);
        Assert.Equal(1, Count(me, 2003));
        Assert.Contains("Text \"10/50\"", screen);
        Assert.Contains("Name image P_Name_2003", screen);
    }

    [Fact]
    public void J18_ForgeRaisesTheBetLevelWithTheStonesAndRefusesCrystalsItLacks()
    {
        EnterHall();
        string screen = run.Do("click " + Hall + "/Bottom/Buttons/Forge\nwait 0.5\nshow MainCanvas/NotifyManage");
        Assert.Contains("需要达到1000倍率才能锻造", screen);
        // Forging needs this bet level; the test raises it and pushes, and a successful forge
        // takes it to 9.
        me.Player.fish.rateMaxId = 8;
        server.Push(me, 0, GameServer.Module.Fish);
        const string Forge = "MainCanvas/content/WForge(Clone)/window/bg";
        // The toggle asks for crystals the player lacks and is refused, but the forge itself still
        // succeeds with stones.
        screen = run.Do("wait 2.5\nclick " + Hall + "/Bottom/Buttons/Forge\nwait 1\nclick " + Forge + "/content/bottom/Toggle\nwait 0.3\n" +
            "show MainCanvas/NotifyManage\nclick " + Forge + "/content/bottom/forge\nwait 0.5\nshow " + Forge);
        Assert.Contains("水晶不足，需要2个水晶", screen);
        Assert.Equal(9, me.Player.fish.rateMaxId);
        Assert.Contains("chenggong", screen);
        Assert.Contains("numText \"5000\"", screen);
        screen = run.Do("wait 2\nclick " + Forge + "/prompt\nwait 1\nshow MainCanvas/content/WForgeDescription(Clone)");
        Assert.Contains("2000倍大奖赛积分加成10%", screen);
    }

    [Fact]
    public void J20_TheMailsRedeemCodeGivesGoldOnce()
    {
        EnterHall();
        const string Mail = "MainCanvas/content/WMailbox(Clone)", Convert = "MainCanvas/content/WConvert(Clone)/Panel";
        // Copying the mail's code fills the convert window's input; confirming twice must add the
        // redeem gold once.
        string screen = run.Do("click " + Hall + "/Bottom/Buttons/Mailbox\nwait 1\nclick " + Mail + "/bg/Scroll View/Viewport/Content/0(Clone)\n" +
            "click " + Mail + "/DetailsPanel/bg/bluebg/btns/copyBtn\nwait 1\nshow " + Convert + "/Centre/Up\nclick " + Convert +
            "/Centre/Down/ConfirmButton\nwait 1\nclick " + Convert + "/Centre/Down/ConfirmButton\nwait 1\nshow " + Hall + "/Top/Gold");
        Assert.Contains("input \"" + GameServer.Server.RedeemCode + "\"", screen);
        // Exactly one RedeemGold above the start gold.
        Assert.Contains("Text \"" + (GameServer.Store.StartGold + GameServer.Server.RedeemGold) + "\"", screen);
    }

    [Fact]
    public void J23_OfferPacksHandTheirPurchaseToPaymentUnpaid()
    {
        EnterHall();
        const string Pay = "MainCanvas/content/WPayWay(Clone)";
        // Closing the payment and pack windows must leave the payment window inactive.
        string screen = run.Do("click " + Hall + "/Left/First\nwait 1.5\nclick MainCanvas/content/WFirstPay(Clone)/Bg/GetBtn\nwait 1\nshow " + Pay +
            "\nclick " + Pay + "/Bg/CloseBtn\nclick MainCanvas/content/WFirstPay(Clone)/Bg/CloseBtn\nwait 1\nshow " + Pay);
        Assert.Contains("AliPayBtn [button]", screen);
        Assert.Contains("(not active)", screen);
        // A new-player pack from tab 3 also opens only the payment window.
        screen = run.Do("click " + Hall + "/Left/NewBag/Button\nwait 1.5\nclick MainCanvas/content/WNewPackage(Clone)/Bg/TGroup/3\n" +
            "click MainCanvas/content/WNewPackage(Clone)/Bg/Item/BuyBtn\nwait 1\nshow " + Pay);
        Assert.Contains("AliPayBtn [button]", screen);
        // Nothing is bought: the first-gift flag stays false, four guide gifts remain, and gold is
        // unchanged.
        Assert.False(me.Player.mall.isFirstGiftBay);
        Assert.Equal(4, me.Player.mall.remainGuideGiftId.Count);
        Assert.Equal(GameServer.Store.StartGold, me.Player.basic.gameMoney);
    }
}
