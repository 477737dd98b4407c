/// <summary>
/// 兑换奖品数据类型
/// </summary>
public class CouponsData
{
    public int id = 0;
    /// <summary>
    /// Tab number this entry is listed under; 0 decides whether the first tab is shown.
    /// </summary>
    public int type = 0;//兑换区
    public string name = "";
    /// <summary>
    /// 1003 means the cost is in gold coins.
    /// </summary>
    public int consume = 0;
    /// <summary>
    /// A numeric string, parsed with int.Parse wherever it is shown.
    /// </summary>
    public string cost = "";
    public string path = "";
    public int remainNum = 0;//剩余数量
}
