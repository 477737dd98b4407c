/*
 * Fills one chat row with the sender name, the message and a VIP badge whose colour depends on the
 * level, finding its child objects on the first call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatItem : MonoBehaviour{

    Text playerName = null;
    Text vipLv = null;
    Text bookText = null;
    GameObject line= null;
    public void showData(string word, string myName, int lv) {
        // Child references are looked up once, on the first call; playerName being null means
        // nothing is cached yet. The row must have children named name, vipLv, word and Image.
        if (playerName == null) {
            playerName = transform.FindChild("name").GetComponent<Text>();
            vipLv = transform.FindChild("vipLv").GetComponent<Text>();
            bookText = transform.FindChild("word").GetComponent<Text>();
            line = transform.FindChild("Image").gameObject;
        }
        playerName.text = myName;
        bookText.text = word;
        vipLv.gameObject.SetActive(true);
        if (lv <= 0)
        {
            vipLv.gameObject.SetActive(false);
        }else if (lv < 4)
        {
            vipLv.text = "<color=#fe0000>VIP" + lv + "</color>";
        } else if (lv >= 4 && lv < 7 )
        {
            vipLv.text = "<color=#ffba00>VIP" + lv + "</color>";
        }else
        {
            vipLv.text = "<color=#00edf9>VIP" + lv + "</color>";
        }
        line.SetActive(true);
    }

}
