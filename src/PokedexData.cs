/// <summary>
/// Holds three text fields on top of the shared id and name.
/// </summary>
public class PokedexData : Data
{
    public string ordinary = "";

    public string reward = "";

    public string special = "";
}
