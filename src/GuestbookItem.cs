/*
 * Renders one guestbook row with the sender's nickname, the message text and a VIP badge, looking
 * up its child components on the first call only.
 */
using UnityEngine.UI;
using UnityEngine;

public class GuestbookItem : MonoBehaviour
{
    private Text playerName = null;
    private Text bookText = null;
    private Image vip = null;

    public void showData(com.galvolor.plat.model.show.ShowBoardChat boardChat)
    {
        if (playerName == null)
        {
            playerName = transform.FindChild("Name").GetComponent<Text>();
            vip = transform.FindChild("VIP").GetComponent<Image>();
            bookText = transform.FindChild("Text").GetComponent<Text>();
        }

        playerName.text = boardChat.nickname;
        bookText.text = boardChat.chat;
        // The badge is hidden at level zero or below, but its sprite is still loaded by the
        // level-based name; for example, level 3 loads P_VIP_3.
        vip.gameObject.SetActive(boardChat.vipLv > 0);
        string name = string.Format("P_VIP_{0:D}", boardChat.vipLv);
        vip.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", name);
        vip.SetNativeSize();
    }
}
