/*
 * Displays one actor's banker panel. A null actor hides the panel; otherwise it shows the name and
 * formatted wealth text and toggles the consecutive-banker icon.
 */
using com.hawk.model;
using com.galvolor.plat.model.show;
using UnityEngine;
using UnityEngine.UI;

public class BankerInfo : MonoBehaviour
{
    private GameObject zhuangImage = null;//连庄图标
    private Text bankerName = null;//上庄账户昵称
    private Text bankerGold = null;//上庄账户财富

    public void showBankerInfo(ShowGflowerActor sgfp,bool isBanker)
    {
        if (sgfp == null)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(true);
            // Child lookups run once, on the first non-null call, and bankerName marks that all
            // three references are cached.
            if (bankerName == null)
            {
                bankerName = this.transform.FindChild("name").GetComponent<Text>();
                bankerGold = this.transform.FindChild("goldnum").GetComponent<Text>();
                zhuangImage = this.transform.FindChild("Zhuang").gameObject;
            }
            bankerName.text = sgfp.name;
            bankerGold.text = FGFTools.Conversion_GoldNumToString(sgfp.gameMoney);
            zhuangImage.SetActive(isBanker);
        }
    }
}
