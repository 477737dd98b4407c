/*
 * Drives one row of the weapon-switch list. ShowData fills the row's name image, description and
 * star rating from an FEquip and stores the callback. UpdateItem then picks the visible button
 * face from the equipped id and the bag contents. A click either reports the weapon id through the
 * stored callback or opens another window and closes the switch window. ShowData must run before
 * UpdateItem or a click, because it looks up the child objects and sets the weapon that both of
 * them read.
 */
using UnityEngine;

using UnityEngine.UI;
using CallBack;
using System;
using com.galvolor.plat.model.show;

public class ChangeCannonItem : MonoBehaviour {

	private Image iconName = null;
	private Transform star = null;
	private Text remark = null;
	private Button btn = null;
	private GameObject lockGo = null;

	private GameObject equip = null;
	private GameObject get = null;
    private GameObject renew = null;

    private FEquip fq = null;
    private CallBack_Int changeCannon = null;

    /// <summary>
    /// 展示数据
    /// </summary>
    public void ShowData(FEquip fequip, CallBack_Int changeBtn)
    {
        // Child lookups and the click listener are set up only on the first call. Later calls on
        // the same row just refresh the shown data, so the listener is never added twice.
        if (iconName == null)
        {
            iconName = transform.FindChild("Name").GetComponent<Image>();
            star = transform.FindChild("Star");
            remark = transform.FindChild("Remark/Text").GetComponent<Text>();
            lockGo = transform.FindChild("Lock").gameObject;

            btn = transform.FindChild("Btn").GetComponent<Button>();
            btn.onClick.AddListener(btnCallBack_btn);
            equip = btn.transform.FindChild("Equip").gameObject;
            get = btn.transform.FindChild("Get").gameObject;
            renew = btn.transform.FindChild("Renew").gameObject;
        }

        // The sprite name is built from the weapon id, so id 3 gives "P_Name_3", loaded from the
        // publicimage bundle.
        string name = string.Format("P_Name_{0:D}", fequip.id);
        iconName.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", name);
        iconName.SetNativeSize();

        remark.text = fequip.sketch;
        // Stars up to the weapon's rating are switched on and the rest off, so a reused row shows
        // only the stars of the weapon it shows now.
        for (int i = 0; i < star.childCount; i++)
        {
            star.GetChild(i).gameObject.SetActive(i < fequip.star);
        }

        // Stored for the click handler and for UpdateItem, both of which read fq.id.
        fq = fequip;
        changeCannon = changeBtn;
    }

    /// <summary>
    /// 请求切换枪械
    /// </summary>
    void btnCallBack_btn()
    {
        // Equip is active only when UpdateItem found the weapon in the bag and did not switch to
        // Renew. Only then does a click report the id through the callback.
        if (equip.activeSelf)
        {
            if (changeCannon != null)
                changeCannon(fq.id);
        }
        else
        {
            // The obtain value decides which window opens: 10015 opens the mall with showMall(4),
            // 10016 the VIP window, and any other value opens nothing. In every case the switch
            // window is then closed.
            if (fq.obtain == 10015)
            {
                WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
                {
                    wMall.showMall(4);
                });
            }
            else if (fq.obtain == 10016)
            {
                WindowManage.Manage.createWindow<WVIP>(WindowID.VIP, (wVIP) =>
                {
                    wVIP.showVIP();
                });
            }
            WindowManage.Manage.createWindow<WChangeCannon>(WindowID.ChangeCannon, (wChangeCannon) =>
            {
                wChangeCannon.animationClose();
            });
        }
    }


    /// <summary>
    /// 更新该枪械状态
    /// </summary>
    /// <param name="weaponId">当前装备id</param>
    /// <param name="bag">背包</param>
    public void UpdateItem(int weaponId, ShowBag bag)
    {
        // Every face is reset first so a reused row keeps nothing from its previous state. Lock
        // starts on and is cleared only for the equipped weapon or one found in the bag.
        btn.gameObject.SetActive(false);
        equip.SetActive(false);
        get.SetActive(false);
        renew.SetActive(false);
        lockGo.SetActive(true);
        // The equipped weapon shows no button at all.
        if (weaponId == fq.id)
        {
            btn.gameObject.SetActive(false);
            equip.SetActive(false);
            lockGo.SetActive(false);
        }
        else
        {
            ShowItem temp = null;
            // Linear search of the bag by template id; the first match wins.
            for (int i = 0; i < bag.item.Count; i++)
            {
                if (fq.id == bag.item[i].tmplId)
                {
                    temp = bag.item[i];
                    lockGo.SetActive(false);
                    break;
                }
            }
            if (temp != null)
            {
                // Only time-limited weapons are checked. When the difference to the item's
                // invalidTime has no positive days, hours, minutes or seconds, the row shows Renew
                // instead of Equip and returns early.
                if (fq.IsTimeValid > 0)
                {
                    TimeSpan span = GameClock.Clock.getDiff_DataTime(temp.invalidTime);
                    if (span.Days <= 0 && span.Hours <= 0 && span.Minutes <= 0 && span.Seconds <= 0)
                    {
                        btn.gameObject.SetActive(true);
                        renew.SetActive(true);
                        return;
                    }
                }

                btn.gameObject.SetActive(true);
                equip.SetActive(true);
            }
            else
            {
                // Not in the bag: the button shows Get, and a click on it takes the obtain branch
                // of the click handler.
                btn.gameObject.SetActive(true);
                get.SetActive(true);
            }
        }
    }
}
