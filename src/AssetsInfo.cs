/// <summary>
/// 资源信息
/// </summary>
public class AssetsInfo : Data
{
    /// <summary>
    /// Empty-string defaults mean unset fields read as blank, never null.
    /// </summary>
    public string prefabsName = "";
    public string assetBundle = "";
    public string assetPath = "";
}
