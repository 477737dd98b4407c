/*
 * Fills one ranking row: the background sprite from the given path and asset name, a rank image or
 * a rank label, and the player's name, score and game money. Child objects are looked up by name
 * on every call.
 */
using UnityEngine;
using UnityEngine.UI;

public class WARanListItem : MonoBehaviour {

    public void showData(com.galvolor.plat.model.show.ShowPlayerReport rankPlayer,string bgPath,string assetName)
    {
        Image bg = transform.GetComponent<Image>();
        Image rankImage = transform.FindChild("rankImage").GetComponent<Image>();
        Text rankText = transform.FindChild("rankText").GetComponent<Text>();
        Text nameText = transform.FindChild("nameText").GetComponent<Text>();
        Text score = transform.FindChild("score").GetComponent<Text>();
        Text goldText = transform.FindChild("goldText").GetComponent<Text>();

        bg.sprite = ResourcesManage.Manage.loadAsset<Sprite>(bgPath,"aranlist", assetName);
        // Ranks of 3 or below, zero and negatives included, use an image: rank 2 loads
        // "ARL_Rank_2" from assets entry 10009. Higher ranks show text instead, such as "第5名" for
        // rank 5.
        if (rankPlayer.rank <= 3) {
            rankImage.gameObject.SetActive(true);
            rankText.gameObject.SetActive(false);
            AssetsInfo rmp = DataManage.Manage.getTable<AssetsInfo>().getData(10009);
            string rankimageName = string.Format("ARL_Rank_{0:D}", rankPlayer.rank);
            rankImage.sprite = ResourcesManage.Manage.loadAsset<Sprite>(rmp.assetPath,"aranlist",rankimageName);
            // SetNativeSize lets each rank image keep its own pixel size instead of the slot's
            // size.
            rankImage.SetNativeSize();
        }
        else {
            rankImage.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);
            rankText.text = string.Format("第{0:D}名",rankPlayer.rank);
        }
        nameText.text = rankPlayer.name;
        score.text = "" + rankPlayer.score;
        goldText.text = "" + rankPlayer.gameMoney;
    }
}
