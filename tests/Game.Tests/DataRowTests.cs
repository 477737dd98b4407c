using Xunit;

public class DataRowTests
{
    // The forge and bet jobs read a level's unlock cost as "item:count;item:count".
    [Fact]
    public void OpenItemSplitsIdCountPairs()
    {
        FBetLvData lv = new FBetLvData();
        lv.openItem = "1:5;2:10";
        int[,] pairs = lv.OpenItem;
        Assert.Equal(new int[,] { { 1, 5 }, { 2, 10 } }, pairs);
    }
}
