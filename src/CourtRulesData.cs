/// <summary>
/// Holds four text fields on top of the shared id and name.
/// </summary>
public class CourtRulesData : Data
{
    public string competition = "";

    public string match = "";

    public string ranking = "";

    public string reward = "";
}
