/*
 * Shows one turntable prize, its icon and its count, from a LotteryData record; ShowData caches
 * the two child components on first use and can be called again with another record.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public class TurntableItem : MonoBehaviour {

    private const string PhoneAwardIcon = "1007";

    private const int RmbAwardIcon = 9204;

    private const int ImageExpireTime = 1;

    private Image icon = null;

    private Text itemNum = null;



    public void ShowData(LotteryData lottery)
    {
        if (icon == null)
        {
            icon = this.transform.FindChild("Icon").GetComponent<Image>();
            itemNum = this.transform.FindChild("Num").GetComponent<Text>();
        }

        string iconSprite = lottery.awardIcon+"";
		// awardIcon is compared as text with PhoneAwardIcon. That prize's image is fetched through
		// the file cache from an address built from the ResPath and ZPPhone config values. The
		// icon stays hidden until the texture arrives and is wrapped in a sprite with a centred
		// pivot.
		if (iconSprite == PhoneAwardIcon) {
			String iconAwardicon = string.Format ("http://{0:s}ZPPhone{1:s}.png", ChannelConfig.Manage.getConfig("ResPath"),ChannelConfig.Manage.getConfig("ZPPhone"));
			icon.gameObject.SetActive (false);
			FileCacheManage.Manage.loadFromCacheOrDownload (iconAwardicon, ImageExpireTime, delegate(WWW www) {
				Texture2D texture = www.texture;
				Sprite m_sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				icon.sprite = m_sprite;
				icon.SetNativeSize ();
				icon.gameObject.SetActive (true);
			});
		} else {
			icon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", iconSprite);
			icon.SetNativeSize ();
			icon.gameObject.SetActive (true);
		}
		int itemCount = lottery.Award;
        // For RmbAwardIcon the count is multiplied by 0.02 and given a unit suffix, so 500 shows
        // as 10; other prizes show the raw count.
        if (lottery.awardIcon == RmbAwardIcon)
        {
            itemNum.text = (float)(itemCount * 0.02) + "元";
        }
        else
        {
            itemNum.text = itemCount + "";
        }

    }

}
