/*
 * Checks three parts of the client without a server: the shipped AssetsInfo table covers every
 * WindowID, the notify queue survives a template it can't fill, and StartScene adds the component
 * its static StartClass names. Each test starts with Host.Reset so no scene state carries over.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreTests
{
    // Every window opens through its AssetsInfo row, so a WindowID without one can't open.
    [Fact]
    public void ShippedTableHasARowForEveryWindowAndNullForAnAbsentId()
    {
        Host.Reset();
        DataTable<AssetsInfo> table = DataManage.Manage.getTable<AssetsInfo>();
        foreach (WindowID id in Enum.GetValues(typeof(WindowID)))
        {
            Assert.NotNull(table.getData((int)id));
        }
        Assert.Equal("mall", table.getData((int)WindowID.Mall).assetBundle);
        // No WindowID maps to 1, so looking up a missing row gives null instead of throwing.
        Assert.Null(table.getData(1));
    }

    // A notify whose template has more slots than its strings throws once and leaves the queue.
    [Fact]
    public void NotifyTipsFillsItsTemplateSlotsAndOneThatCantDoesntBlockTheNext()
    {
        Host.Reset();
        GameObject canvas = new GameObject();
        canvas.name = "MainCanvas";
        // This call fills only one of template 57's slots; the next call fills both, and its text
        // is the one checked.
        NotifyManage.Manage.notifyTips(57, new com.hawk.model.CommonData(), "3");
        NotifyManage.Manage.notifyTips(57, new com.hawk.model.CommonData(), "3", "珍珠");
        Host.Frame();
        Host.Frame();
        Text text = NotifyManage.Manage.transform.FindChild("boxParent/NotifyBox(Clone)/Panel/bg/bg2/notifyText").GetComponent<Text>();
        Assert.Equal("确定分解3个珍珠吗？", text.text);
    }

    [Fact]
    public void StartSceneAddsTheClassThatStartClassNames()
    {
        Host.Reset();
        // Set before AddComponent, because the named component is already there right after the
        // add, without a frame.
        StartScene.StartClass = "HallMain";
        GameObject camera = new GameObject();
        camera.AddComponent<StartScene>();
        Assert.True(camera.GetComponent<HallMain>() != null);
        Assert.True(camera.GetComponent<FishWorld>() == null);
    }
}
