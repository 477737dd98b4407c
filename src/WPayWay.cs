/*
 * Lets the player choose one of two payment channels for a goods id. showPayWay stores the id and
 * arms a one-shot flag. Whichever channel button is pressed first sends a single pay request, logs
 * the click and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class WPayWay : GameWindow 
{
    public override void init()
    {
        Button buyBtn1 = transform.FindChild("Bg/Panel/AliPayBtn").GetComponent<Button>();
        buyBtn1.onClick.AddListener(btnCallBack_aliPay);

        Button buyBtn = transform.FindChild("Bg/Panel/WeChatBtn").GetComponent<Button>();
        buyBtn.onClick.AddListener(btnCallBack_weChat);

        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);
    }

    private int goodsId = 0;
    private bool isFrist = false;
    public void showPayWay(int number)
    {
        // A call while the window is already active is ignored, so the first goods id is kept.
        if (this.gameObject.activeSelf) return; 
        animationShow();
        isFrist = true;
        goodsId = number;
    }

    private void btnCallBack_close()
    {
        animationClose();
    }

    /// <summary>
    /// 阿里支付按钮回调
    /// </summary>
    private void btnCallBack_aliPay()
    {
        SoundManager.Manage.playEffect(3);
        // 258 and 259 are the channel ids passed to PayManage for the two buttons.
        toPay(258);
        LogManage.Manage.submitGameLog("ClickAli", 1540);
    }
    /// <summary>
    /// 微信支付按钮回调
    /// </summary>
    private void btnCallBack_weChat()
    {
        SoundManager.Manage.playEffect(3);
        toPay(259);
        LogManage.Manage.submitGameLog("ClickWeChat", 1540);
    }

    /// <summary>
    /// 点击支付
    /// </summary>
    private void toPay(int payChannelID)
    {
        // isFrist allows one request per showPayWay, so further presses before the next show do
        // nothing.
        if (isFrist)
        {
            isFrist = false;
            PayManage.Manage.sendPayMessage(payChannelID, goodsId);
            btnCallBack_close();
        }
    }
}
