/// <summary>
/// Holds a type number, a redir number and content text.
/// </summary>
public class NotifyTemplate : Data
{
    public int type = 0;

    public int redir = 0;

    public string content = "";
}
