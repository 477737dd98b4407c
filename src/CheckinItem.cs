/*
 * Shows one day of the check-in calendar. ShowData fills the reward icon, amount and optional VIP
 * badge from a CheckinData row, and checkin greys the cell and shows its tick and frame once that
 * day counts as signed.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

public class CheckinItem : MonoBehaviour
{
    private GameObject vipAdd = null;
    private Text vipAddText = null;
    private Image icon = null;
    private GameObject frame = null;
    private Text num = null;
    private GameObject tick = null;

    /// <summary>
    /// Shared grey tint, 104/255 on each colour channel and fully opaque, applied to both the cell
    /// background and the icon.
    /// </summary>
    private static Color color = new Color(104f / 255f, 104f / 255f, 104f / 255f, 1);
    public void ShowData(CheckinData checkin, int i)
    {
        // Child lookups run only on the first call.
        if (vipAdd == null)
        {
            vipAdd = transform.FindChild("VipAdd").gameObject;
            vipAddText = transform.FindChild("VipAdd/AddText").GetComponent<Text>();

            icon = transform.FindChild("Icon").GetComponent<Image>();
            frame = (GameObject)transform.FindChild("Frame").gameObject;
            num = transform.FindChild("Num").GetComponent<Text>();
            tick = transform.FindChild("Tick").gameObject;
        }

        // The badge is only ever switched on here, never off. With vipLv 2 and vipAdd 1 the text
        // reads "V2x2", because the multiplier is vipAdd plus one.
        if (checkin.vipLv > 0 && checkin.vipAdd > 0)
        {
            vipAdd.SetActive(true);
            vipAddText.text = "V" + checkin.vipLv + "x" + (checkin.vipAdd + 1);
        }

        icon.sprite = GameTools.loadItemRes(checkin.awardIcon);
        icon.SetNativeSize();
        num.text = checkin.Award + "";

    }

    /// <summary>
    /// Requires ShowData to have run first, since that call looks up the tick, frame and icon.
    /// </summary>
    public void checkin()
    {
        tick.SetActive(true);
        frame.SetActive(true);
        transform.GetComponent<Image>().color = color;
        icon.color = color;
    }
}
