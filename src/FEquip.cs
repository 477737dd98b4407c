/// <summary>
/// Extends item data with attack, bullet, deviation and star fields; damageRange defaults to
/// '30,30'.
/// </summary>
public class FEquip : FItemData
{

    public int attackSpeed = 500;

    public int bulletType = 1;

    public int bulletSpeed = 1000;

    public string damageRange = "30,30";

    public int deviation = 0;

    public int star = 0;

    public string sketch = ""; // 描述

    public int obtain = 0;

}
