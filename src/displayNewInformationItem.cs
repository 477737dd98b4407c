/*
 * Fills one chat line: the sender's name, an optional VIP tag and the message. The VIP level picks
 * the tag colour, using Unity rich-text color tags inside the Text component.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class displayNewInformationItem : MonoBehaviour
{
    Text displayContent = null;//消息内容
    public void showData(string word, string myName,  int lv)
    {
        // The child Text is looked up once and then reused.
        if (displayContent == null)
        {
            displayContent = transform.FindChild("displayContent").GetComponent<Text>();
        }
        string str = "";
        displayContent.text = myName;
        // Level 0 or below gets no tag; levels 1–3, 4–6 and 7 or more each get their own colour,
        // so level 5 gives "name<color=#ffba00>[VIP5]</color>: word".
        if (lv <= 0)
        {
            displayContent.text = string.Format("{0:s}: {1:s}", myName, word);
        }
        else if (lv > 0 && lv < 4)
        {
            str = "<color=#fe0000>[VIP" + lv + "]</color>";
            displayContent.text = string.Format("{0:s}{1:s}: {2:s}", myName, str, word);
        }
        else if (lv >= 4 && lv < 7)
        {
            str = "<color=#ffba00>[VIP" + lv + "]</color>";
            displayContent.text = string.Format("{0:s}{1:s}: {2:s}", myName, str, word);
        }
        else if (lv >= 7)
        {
            str = "<color=#00edf9>[VIP" + lv + "]</color>";
            displayContent.text = string.Format("{0:s}{1:s}: {2:s}", myName, str, word);
        }
    }
}
