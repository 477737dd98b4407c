/// <summary>
/// Holds a distance, a round flag, and coordinate and speed-control text.
/// </summary>
public class FRoadData : Data
{

    public int dist = 0;

    public int isRound = 0;

    public string coords = "";

    public string speedControl = "";
}
