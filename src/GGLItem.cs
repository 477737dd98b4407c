/*
 * Fills one prize slot of the scratch card with a fish sprite, an award icon loaded by template
 * id, an award count and a hidden winning marker. showData must run before setWinning, because
 * showData looks up the child components and stores whether this slot may show the marker.
 */
using UnityEngine.UI;
using UnityEngine;

public class GGLItem : MonoBehaviour
{
    private Image icon = null;
    private Image awardIcon = null;
    private Text awardNum = null;
    private GameObject winning = null;
    private bool isShow = true;
    public void showData(com.galvolor.plat.model.show.ShowItem sItem, Sprite sprite, bool isShow)
    {
        // Child lookups happen once, on the first call, and are reused on every later call.
        if (icon == null)
        {
            icon = transform.FindChild("Icon").GetComponent<Image>();
            awardIcon = transform.FindChild("Award/awardIcon").GetComponent<Image>();
            awardNum = transform.FindChild("Award/awardNum").GetComponent<Text>();
            winning = transform.FindChild("Image").gameObject;
        }
        icon.sprite = sprite;
        icon.SetNativeSize();
        awardIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", sItem.tmplId + "");
        awardNum.text = sItem.num + "";
        winning.SetActive(false);
        this.isShow = isShow;
    }
    public void setWinning()
    {
        // Shows the marker only if the last showData call passed true; otherwise it stays hidden.
        winning.SetActive(isShow);
    }
}
