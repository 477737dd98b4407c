/// <summary>
/// 策划pfx表的公用字段
/// </summary>
public class Data
{
    /// <summary>
    /// Row key. Every table record inherits id and name from here.
    /// </summary>
    public int id = 0;

    public string name = "";
}
