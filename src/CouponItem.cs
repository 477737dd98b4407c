/*
 * Shows one prize in the exchange shop and turns a buy click into a comma-separated string handed
 * to the owning window. showItem fills the name, price and remaining count, starts an icon
 * download when a path is given, and builds that string. btnCallBack_buy then either passes the
 * string on at once or, depending on a channel permission, first requires the player's mailing
 * details.
 */
using UnityEngine;
using UnityEngine.UI;
using CallBack;
using com.galvolor.plat.model.show;

/// <summary>
/// 兑换物品
/// </summary>
public class CouponItem : MonoBehaviour
{

    private GameObject showGo = null;
    private RawImage icon = null;
    private Text cost = null;
    private Text nameStr = null;
    private Text numText = null;
    private CallBack_String clickCalback = null;
    private string gooddata = "";


    /// <summary>
    /// 展示物品
    /// </summary>
    public void showItem(CouponsData cpdata, CallBack_String calback)
    {
        // Lookups and the buy listener are set up on the first call only.
        if (showGo == null)
        {
            showGo = transform.FindChild("Show").gameObject;
            icon = showGo.transform.FindChild("Icon").GetComponent<RawImage>();
            cost = showGo.transform.FindChild("BuyBtn/Cost").GetComponent<Text>();
            nameStr = showGo.transform.FindChild("Name").GetComponent<Text>();
            numText = showGo.transform.FindChild("Text").GetComponent<Text>();
            
            Button btn = showGo.transform.FindChild("BuyBtn").GetComponent<Button>();
            btn.onClick.AddListener(() => { btnCallBack_buy(cpdata.id); });
        }

        // The cost is read as an integer and scaled by 0.02, so a cost of "500" displays as "10元".
        // A cost that is not an integer makes int.Parse throw.
        cost.text = (int.Parse(cpdata.cost) * 0.02f) + "元";
        numText.text = "剩余兑换数量:" + cpdata.remainNum;
        nameStr.text = cpdata.name;

        if (cpdata.path.Length > 0)
        {
            FileCacheManage.Manage.loadFromCacheOrDownload(cpdata.path, 1, (WWW www) =>
            {
                if (string.IsNullOrEmpty(www.error))
                {
                    icon.texture = www.texture;
                    icon.gameObject.SetActive(true);
                    icon.SetNativeSize();
                }
            });
        }

        // The click string has the form "id,price,name". Consume 1003 keeps the raw cost with 金币;
        // any other value uses the scaled price with 元话费, so id 7 with cost "500" gives
        // "7,10元话费,name".
        string consume = cpdata.consume == 1003 ? "金币" : "元话费";
        if (cpdata.consume == 1003)
        {
            gooddata = cpdata.id + "," + cpdata.cost + consume + "," + cpdata.name;
        }
        else
        {
            gooddata = cpdata.id + "," + (int.Parse(cpdata.cost) * 0.02f) + consume + "," + cpdata.name;
        }

        this.clickCalback = calback;
    }

    /// <summary>
    /// 购买
    /// </summary>
    /// <param name="id"></param>
    void btnCallBack_buy(int id)
    {
        SoundManager.Manage.playEffect(3);
        // With ExchangeInfo permission 0 the click is passed straight on. Otherwise nickname,
        // phone and address must all be non-empty. If any is empty, the resume window opens
        // through showResume(1), tip 107 is raised, and nothing is passed on.
        if (ChannelPermission.Manage.getPermission("ExchangeInfo") == 0)
        {
            if (clickCalback != null)
                clickCalback(this.gooddata);
        }
        else
        {
            if (PlayerDataManager.Manage.Main.Info.mailNickname == "" || PlayerDataManager.Manage.Main.Info.mailPhone == "" || PlayerDataManager.Manage.Main.Info.mailAddress == "")
            {
                WindowManage.Manage.createWindow<WResume>(WindowID.Resume, (wResume) => {
                    wResume.showResume(1);
                });

                NotifyManage.Manage.notifyTips(107);
            }
            else
            {
                if (clickCalback != null)
                    clickCalback(this.gooddata);
            }
        }
    }
}
