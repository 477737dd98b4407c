/// <summary>
/// Holds awardRate, som and betType numbers plus res text.
/// </summary>
public class SlotMachineData : Data
{
    public int awardRate = 0;

    public int som = 0;

    public string res = "";

    public int betType = 0;
}
