/*
 * Binds one row of the mail list to a ShowMail, showing its title, sender and date, and hands that
 * mail to the callback from setData when the row's button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using com.galvolor.plat.model.show;
using com.hawk.model;

public class MailItem : MonoBehaviour {

    public void setData(ShowMail _mail, Action<ShowMail> actionCallBack) {
        // Lookup and listener registration happen only on the first call, so a reused row keeps a
        // single click listener and later calls just rebind the data and callback.
        if(title == null) {
            title = transform.FindChild("title/Text").GetComponent<Text>();
            mailTime = transform.FindChild("time").GetComponent<Text>();
            addresser = transform.FindChild("addresser/Text").GetComponent<Text>();

            var btn = transform.GetComponent<Button>();
            btn.onClick.AddListener(btnCallBack_details);
        }
        mail = _mail;
        this.actionCallBack = actionCallBack;
        title.text = mail.title;
        addresser.text = mail.sender;
        // titleTime is read as milliseconds since 1970 and shown as a date only, with no time of
        // day.
        DateTime dt = TimeTool.MillisecondsToDateTime_1970(mail.titleTime);
        mailTime.text = string.Format("{0:yyyy-MM-dd}", dt);
    }

    private void btnCallBack_details() {
        actionCallBack?.Invoke(mail);
    }

    private Text title = null;
    private Text mailTime = null;
    private Text addresser = null;
    private Action<ShowMail> actionCallBack = null;
    private ShowMail mail = null;
}
