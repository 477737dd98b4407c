/*
 * Fills one row of the arena ranking list. init lays out the fixed part of the row for its
 * position and reward bracket, and setData later writes the player and the reward into it. init
 * caches the child components on its first call, so it must run before setData, which uses those
 * cached fields directly. Bracket strings are colon-separated: init reads the first field of the
 * current and previous brackets as rank bounds, and setData reads the second and third fields of
 * its title as an icon name and a count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using com.galvolor.plat.model.show;

public class SignListItem : MonoBehaviour
{
    /// <summary>
    /// These cached references stay null until the first init call, and itemBg also marks whether
    /// the lookup has already been done.
    /// </summary>
    Image itemBg = null;
    Image trophy = null;
    Image rankImage = null;
    Text rankText = null;
    Image awardIcon = null;
    Text awardText = null;
    Text nameText = null;
    Text pointText = null;

    public void init(int index,string awardLast , string award, string resPath)
    {
        // The lookup runs only once per row, so a row reused by later init calls keeps its cached
        // components.
        if (itemBg == null)
        {
            itemBg = transform.GetComponent<Image>();
            trophy = transform.FindChild("trophy").GetComponent<Image>();
            rankImage = transform.FindChild("rank").GetComponent<Image>();
            rankText = transform.FindChild("rankText").GetComponent<Text>();
            awardIcon = transform.FindChild("award").GetComponent<Image>();
            awardText = transform.FindChild("awardText").GetComponent<Text>();
            nameText = transform.FindChild("nameText").GetComponent<Text>();
            pointText = transform.FindChild("pointText").GetComponent<Text>();
        }
        // Both labels are cleared so that a reused row does not keep showing the previous player
        // until setData fills them again.
        nameText.text = "";
        pointText.text = "";
        // Only ss[0], the bracket's upper rank, is read, and only in the else branch.
        string[] ss = award.Split(':');
        string iconName = "";
        // Each of the first three rows gets its own background, trophy and rank sprites, numbered
        // from 1: index 0 loads Sigb_IconBg_1, P_Top_1 and P_Rank_1. The rank text is hidden for
        // these rows.
        if (index < 3)
        {
            iconName = string.Format("Sigb_IconBg_{0:D}", (index +1));
            itemBg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Windows/Sign/", "sign", iconName);

            iconName = string.Format("P_Top_{0:D}", (index +1));
            trophy.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", iconName);
            trophy.SetNativeSize();
            iconName = string.Format("P_Rank_{0:D}", (index+1));
            rankImage.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", iconName);

            trophy.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(true);
            rankText.gameObject.SetActive(false);
        }
        else
        {
            // Every later row shares background 4 and shows its rank range as text instead of
            // images.
            iconName = string.Format("Sigb_IconBg_{0:D}", 4);
            itemBg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Windows/Sign/", "sign", iconName);
            
            trophy.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);
            // The range starts one past the previous bracket's bound. With awardLast "5:..." and
            // award "10:...", xVal is 6 and the text shows 6-10 followed by the suffix. awardLast
            // must begin with an integer here. Index 0 passes an empty string, but it never
            // reaches this branch.
            string[] avem = awardLast.Split(':');
            int xVal = int.Parse(avem[0]) + 1;
            rankText.text = string.Format("{0:D}-{1:s}名", xVal, ss[0]);

            // For bracket rows the name label holds a caption built from the upper rank until
            // setData replaces it with a player name.
            nameText.text = string.Format("第{0:s}名积分", ss[0]);
        }
    }

    /// <summary>
    /// spr is null for rows beyond the received ranking, and title needs at least three
    /// colon-separated fields.
    /// </summary>
    public void setData(ShowRankPlayer spr , string title)
    {
        // When there is no player, the name is emptied and the point label shows placeholder text.
        if (spr == null)
        {
            nameText.text = "";
            pointText.text = "暂无";
        }
        else
        {
            // A player with an empty name leaves both labels as init set them, and the score is
            // written only when it is above zero.
            if (!string.IsNullOrEmpty(spr.name))
            {
                nameText.text = spr.name;
                if (spr.score > 0)
                {
                    pointText.gameObject.SetActive(true);
                    pointText.text = (spr.score + "");
                }
            }
        }
                     

        // s[1] names a sprite in the icon bundle and s[2] is shown after an X. For example,
        // "a:b:500" loads icon b and shows X500.
        string[] s = title.Split(':');
        awardIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", s[1]);
               
        awardText.text = "X" + s[2];

        // The row is activated only when the icon loaded. If no sprite was found, the row keeps
        // its current active state.
        if (awardIcon.sprite != null)
        {
            awardIcon.SetNativeSize();
            gameObject.SetActive(true);
        }
    }
}
