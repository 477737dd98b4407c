/*
 * Fills one mail attachment slot: on its first call it finds its icon and num child widgets, then
 * shows the item count and an icon sprite chosen by template id.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.template;
using com.galvolor.plat.model.show;

public class AdjunctItem : MonoBehaviour {

	public void showAward(ShowItem item) {
        if(awardIcon == null) {
            awardIcon = transform.FindChild("icon").GetComponent<Image>();
            awardNum = transform.FindChild("num").GetComponent<Text>();
        }
        awardNum.text = "" + item.num;

        awardIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", ""+item.tmplId);

    }

    private Image awardIcon = null;
    private Text awardNum = null;
}
