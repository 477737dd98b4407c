/*
 * Validates email strings against a pattern built on the first call and reused by this instance.
 */
using System.Text.RegularExpressions;

public class CheckInputFormat
{
    private Regex emailRegex = null;

    public bool checkEmail(string str)
    {
        if (emailRegex == null)
        {
            emailRegex = new Regex(@"^([a-zA-Z0-9_\.\-])+\@(([a-zA-Z0-9\-])+\.)+([a-zA-Z0-9]{2,5})+$");
        }
        return emailRegex.IsMatch(str);
    }
}
