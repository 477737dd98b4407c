/*
 * Fills one row of the exchange history from a ShowExchangeRecord, looking up its four text fields
 * on the first call and reusing them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

/// <summary>
/// 兑换记录
/// </summary>
public class RecordItem : MonoBehaviour
{
    private Text recordTime = null;//兑换时间
    private Text exchangeGoods = null;
    private Text status = null;
    private Text cosume = null;

    public void showData(ShowExchangeRecord recordData)
    {
        if (recordTime == null)
        {
            recordTime = transform.FindChild("recordTime").GetComponent<Text>();
            exchangeGoods = transform.FindChild("exchangeGoods").GetComponent<Text>();
            status = transform.FindChild("status").GetComponent<Text>();
            cosume = transform.FindChild("cosume").GetComponent<Text>();
        }

        // A cost containing 鱼卷 is turned into a money amount, so "500鱼卷" becomes "10元鱼卷". Once the
        // marker is removed, the rest must be an integer or int.Parse throws. Other costs are
        // shown as given.
        string str = recordData.cosume;
        if (str.Contains("鱼卷"))
        {
            int q = int.Parse(str.Replace("鱼卷", ""));
            str = (q * 0.02f) + "元鱼卷";
        }

        recordTime.text = recordData.recordTime;
        exchangeGoods.text = recordData.exchangeGoods;
        status.text = recordData.status;
        cosume.text = str;
    }
}
