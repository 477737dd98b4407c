/*
 * Mailbox window that lists the player's mails and shows one of them in a details panel. init
 * caches widgets and makes the first list row and the first attachment slot into templates, so it
 * must run before showMailBox. showMailBox subscribes to mailbox updates and draws the list;
 * closing unsubscribes. A row click fills the details panel, whose action button sends a claim or
 * delete message to the hall server, and later updates redraw the list and refresh or hide the
 * open details.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;
using System;
using com.hawk.model;

public class WMailbox : GameWindow {

    public override void init() {
        Button closeBtn = transform.FindChild("bg/Close").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_Close);
        //设置邮件列表
        mailContent = transform.FindChild("bg/Scroll View/Viewport/Content") as RectTransform;
        // Child 0 is the row template; adding MailItem to it here means every clone made in
        // updataShowMailBox already carries the component.
        GameObject mailItem = mailContent.GetChild(0).gameObject;
        mailItem.AddComponent<MailItem>();

        detailsPanel = transform.FindChild("DetailsPanel").gameObject;

        title = detailsPanel.transform.FindChild("bg/bluebg/title").GetComponent<Text>();
        content = detailsPanel.transform.FindChild("bg/bluebg/content").GetComponent<Text>();
        addresser = content.transform.GetChild(0).GetComponent<Text>();
        exchangeCode = content.transform.GetChild(1).GetComponent<Text>();

        adjunct = detailsPanel.transform.FindChild("bg/bluebg/adjunct").gameObject;
        adjunctContent = adjunct.transform.FindChild("Scroll View/Viewport/content");
        // Same pattern for attachments: the first slot gets AdjunctItem and is cloned in
        // showDetails.
        awardItem = adjunctContent.GetChild(0).gameObject;
        awardItem.AddComponent<AdjunctItem>();

        copyBtn = detailsPanel.transform.FindChild("bg/bluebg/btns/copyBtn").GetComponent<Button>();
        copyBtn.onClick.AddListener(btnCallBack_copy);
        var getBtn = detailsPanel.transform.FindChild("bg/bluebg/btns/getBtn").GetComponent<Button>();
        getBtn.onClick.AddListener(btnCallBack_get);
        getTitle = getBtn.transform.FindChild("get").gameObject;
        deleteTitle = getBtn.transform.FindChild("delete").gameObject;
        Invoke("scrollManage", 1.0f);
    }

    public void showMailBox() {
        animationShow();
        PlayerDataManager.Manage.Main.UpdataMailbox += updataShowMailBox;
        // Draws the current mailbox right away; later changes arrive through the UpdataMailbox
        // handler.
        updataShowMailBox(0, PlayerDataManager.Manage.Main.Mailbox);
    }

    private void btnCallBack_Close() {
        animationClose();
        // Removing the handler pairs with the += in showMailBox, so reopening the window does not
        // add a second handler.
        PlayerDataManager.Manage.Main.UpdataMailbox -= updataShowMailBox;
    }
    private void btnCallBack_copy() {
        // Opens the convert window and, once it is created, passes it the exchange code of the
        // mail currently shown.
        WindowManage.Manage.createWindow<WConvert>(WindowID.Convert, (wConvert) => {
            wConvert.showConvert(mail.exchangeCode);
        });

    }

    private void updataShowMailBox(short opconde, ShowMailbox mailbox) {
        ShowMail MM = null;
        GameObject temp = mailContent.GetChild(0).gameObject;

        // Loops over whichever is larger, rows or mails: existing rows are reused, missing ones
        // are cloned from row 0, and extra ones are hidden. For example, 3 mails and 5 rows fill
        // rows 0 to 2 and hide rows 3 and 4.
        int count = Mathf.Max(mailbox.mail.Count, mailContent.childCount);

        for (int i = 0; i < count; i++) {
            if (i < mailbox.mail.Count) {
                MailItem mailitem = null;
                GameObject item = null;
                if (i < mailContent.childCount) {
                    item = mailContent.GetChild(i).gameObject;
                }else {
                    item = UnityEngine.Object.Instantiate<GameObject>(temp);
                    item.transform.SetParent(mailContent, false);
                }

                mailitem = item.GetComponent<MailItem>();
                mailitem.setData(mailbox.mail[i], showDetails);
                item.SetActive(true);
                // Keeps the refreshed copy of the mail that is open in the details panel, matched
                // by id.
                if (mail != null && mailbox.mail[i].id.Equals(mail.id)) {
                    MM = mailbox.mail[i];
                }
            }else {
                mailContent.GetChild(i).gameObject.SetActive(false);
            }
        }

        Vector2 newSize = mailContent.sizeDelta;
        // Content height is 122 per mail, so 5 mails give 610.
        newSize.y = 122 * mailbox.mail.Count;
        mailContent.sizeDelta = newSize;

        // An open details panel is redrawn from the fresh data, or hidden if its mail is no longer
        // in the list.
        if (detailsPanel.activeSelf) {
            if(MM != null) {
                showDetails(MM);
            }else {
                detailsPanel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Records the mail in the mail field, which the copy and get buttons read later.
    /// </summary>
    private void showDetails(ShowMail _mail) {
        mail = _mail;
        title.text = mail.title;
        content.text = mail.newContent;
        addresser.text = mail.sender;
        exchangeCode.text = string.IsNullOrEmpty(mail.exchangeCode) ? "" : string.Format("兑换码：{0:s}", mail.exchangeCode);
        copyBtn.gameObject.SetActive(!string.IsNullOrEmpty(mail.exchangeCode));
        // Attachments start hidden with a content height of 200. They are listed only when the
        // mail has items and no exchange code, and the content height then drops to 100.
        adjunct.SetActive(false);
        content.rectTransform.sizeDelta = new Vector2 (content.rectTransform.sizeDelta.x, 200);
        if (string.IsNullOrEmpty(mail.exchangeCode) && mail.item.Count > 0) {
            GameObject newItem;
            AdjunctItem awardItem;
            // Slots are reused, cloned from the awardItem field (the local variable of the same
            // name hides it, hence this.awardItem), or hidden, as in the mail list.
            int max = Mathf.Max(mail.item.Count, adjunctContent.childCount);
            for (int i = 0; i < max; i++) {
                if (i < mail.item.Count) {
                    newItem = null;
                    if (i < adjunctContent.childCount) {
                        newItem = adjunctContent.GetChild(i).gameObject;
                    }else {
                        newItem = UnityEngine.Object.Instantiate<GameObject>(this.awardItem);
                        newItem.transform.SetParent(adjunctContent, false);
                    }
                    newItem.SetActive(true);
                    awardItem = newItem.GetComponent<AdjunctItem>();
                    awardItem.showAward(mail.item[i]);
                }else {
                    adjunctContent.GetChild(i).gameObject.SetActive(false);
                }
            }
            content.rectTransform.sizeDelta = new Vector2(content.rectTransform.sizeDelta.x, 100); 
            adjunct.SetActive(true);
        }
        // The single button shows the get label when the mail can be received and the delete label
        // otherwise, matching the opcode chosen in btnCallBack_get.
        getTitle.SetActive(mail.isCanRecv);
        deleteTitle.SetActive(!mail.isCanRecv);
        detailsPanel.SetActive(true);
    }

    private void btnCallBack_get() {
        SoundManager.Manage.playEffect(3);
        CommonData cd = new CommonData();
        cd.intNum = mail.id;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, mail.isCanRecv ? MesOpcode.MAIL_GET_ITEM :  MesOpcode.MAIL_DELETE, cd);
    }

    private RectTransform mailContent = null;

    private GameObject detailsPanel = null;
    private Button copyBtn = null;
    private GameObject getTitle = null;
    private GameObject deleteTitle = null;
    private Text title = null;
    private Text content = null;
    private Text addresser = null;
    private Text exchangeCode = null;
    private ShowMail mail = null;

    private GameObject adjunct = null;
    private Transform adjunctContent = null;
    private GameObject awardItem = null;
}
