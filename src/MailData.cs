/// <summary>
/// Holds a type number with title and content text.
/// </summary>
public class MailData : Data
{
    public int type = 0;

    public string title = "";

    public string content = "";
}
