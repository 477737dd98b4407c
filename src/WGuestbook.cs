/*
 * Shows the guestbook window. Opening it requests the board, and posting sends the input text.
 * Both replies are parsed as a full board, which rebuilds the list by reusing existing rows,
 * cloning the first row for extra messages and hiding rows left over.
 */
using System;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine;

public class WGuestbook : GameWindow
{
    private InputField field = null;
    private RectTransform content = null;
    private GameObject item = null;
    public override void init()
    {
        Button close = this.transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        close.onClick.AddListener(btnCallBack_close);

        Button release = this.transform.FindChild("Bg/Input/Btn").GetComponent<Button>();
        release.onClick.AddListener(btnCallBack_release);

        field = this.transform.FindChild("Bg/Input/InputField").GetComponent<InputField>();

        content = this.transform.FindChild("Bg/Scroll View/Viewport/Content") as RectTransform;
        // The first content child is the row template; it gets the GuestbookItem that every clone
        // copies.
        item = content.GetChild(0).gameObject;
        item.AddComponent<GuestbookItem>();

        // Sending a message and fetching the board share one handler, so a successful post redraws
        // the whole list.
        NetTool.Net.addMessageListener(MesOpcode.GUESTBOOK_GET, new MessageListener(netCallBack_Guestbook));
        NetTool.Net.addMessageListener(MesOpcode.GUESTBOOK_SEND, new MessageListener(netCallBack_Guestbook));
    }

    public void showGuestbook()
    {
        animationShow();
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.GUESTBOOK_GET, false);
    }

    private void netCallBack_Guestbook(NetPacket packet)
    {
        com.galvolor.plat.model.show.ShowBoard show = packet.getBody<com.galvolor.plat.model.show.ShowBoard>();
        // Walks the larger of the message count and the row count so that extra rows are reached
        // and hidden.
        int maxcount = Mathf.Max(show.chat.Count, content.childCount);

        for (int i = 0; i < maxcount; i++)
        {
            if (i < show.chat.Count)
            {
                GameObject game = null;
                GuestbookItem item = null;
                if (i < content.childCount)
                {
                    game = content.GetChild(i).gameObject;
                }
                else
                {
                    // At this point childCount equals i, so the appended clone becomes child i,
                    // matching the message index.
                    game = GameObject.Instantiate(this.item);
                }
                game.transform.SetParent(content, false);
                item = game.GetComponent<GuestbookItem>();
                item.showData(show.chat[i]);
                game.SetActive(true);
            }
            else
            {
                content.GetChild(i).gameObject.SetActive(false);
            }
        }
        Vector2 vec = content.sizeDelta;
        // Each row takes 105 units plus 5 of padding; for example, 3 messages give a height of
        // 320.
        vec.y = 105 * show.chat.Count + 5;
        content.sizeDelta = vec;
        // The input is cleared after every board reply, including the one fetched on open.
        field.text = "";
    }

    private void btnCallBack_release()
    {
        SoundManager.Manage.playEffect(3);
        // An empty message is not sent; a tip is shown instead.
        if (string.IsNullOrEmpty(field.text))
        {
            NotifyManage.Manage.notifyTips(120);
        }
        else
        {
            com.hawk.model.CommonData data = new com.hawk.model.CommonData();
            data.str = field.text;
            NetTool.Net.send<com.hawk.model.CommonData>(SocketConnectTypes.Hall, MesOpcode.GUESTBOOK_SEND, data, false, null);
        }
    }

    private void btnCallBack_close()
    {
        animationClose();
    }
}
