/*
 * Fills one bag grid cell from a ShowItem with a count label, icon sprite, equipped marker and
 * star row, and hides the cell for template 9204 when the "Exchange" channel permission is 0.
 * Child lookups and the toggle listener are wired only on the first setData call, detected by icon
 * still being null. Later calls just refresh the display, so one cell can be rebound to another
 * item.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.enums;
using com.galvolor.plat.model.show;

public class BagItem : MonoBehaviour
{
    private Image icon = null;
    private Text numText = null;
    private GameObject equip = null;
    private Transform star = null;

    /// <summary>
    /// Read by the toggle listener at click time rather than captured, so a rebound cell reports
    /// its newest item and callback.
    /// </summary>
    private ShowItem _item;
    private BagItemCallBack itemCallBack;
    public void setData(ShowItem item, BagItemCallBack callBack, bool deselected)
    {
        _item = item;
        itemCallBack = callBack;

        if (icon == null)
        {
            icon = (transform.FindChild("icon")).GetComponent<Image>();
            numText = (transform.FindChild("numText")).GetComponent<Text>();
            numText.text = "";
            equip = (transform.FindChild("equip")).gameObject;
            star = transform.FindChild("star");

            Toggle toggle = GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(delegate(bool arg0) {   
                if(arg0)
                {
                    if (itemCallBack != null)
                        itemCallBack(_item);
                }
            });
            if (deselected)
                toggle.isOn = false;
        }
        if (item.type == ItemType.Weapon || item.type == ItemType.Armor)
        {
            numText.text = "";
        }
        else
        {
            if (item.tmplId == 9204)
            {
                // Template 9204 shows its count scaled by 0.02 plus a suffix; num 150 gives 3
                // followed by the suffix.
                numText.text = (float)(item.num * 0.02) + "元";
            }
            else
            {
                numText.text = item.num + "";
            }
        }

        icon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", item.tmplId + "");
        if (item.type == ItemType.Weapon || item.type == ItemType.Armor)
        {
            equip.SetActive(item.tmplId == PlayerDataManager.Manage.Main.Fish.weaponId || item.tmplId == PlayerDataManager.Manage.Main.Fish.armorId);
            FEquip equipData = DataManage.Manage.getTable<FEquip>().getData(item.tmplId);
            star.gameObject.SetActive(true);
            // Lights the first equipData.star children; with star 3 and five children, indices 0
            // to 2 stay on and 3 and 4 turn off.
            for (int i = 0; i < star.childCount; i++)
            {
                Transform t_star = star.GetChild(i);
                t_star.gameObject.SetActive(i < equipData.star);
            }
        }
        else
        {
            equip.SetActive(false);
            star.gameObject.SetActive(false);
        }
        if (item.tmplId == 9204)
        {
            if (ChannelPermission.Manage.getPermission("Exchange") == 0)
                gameObject.SetActive(false);
        }
    }
}
