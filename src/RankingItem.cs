/*
 * Fills one row of a ranking list from a ShowRankPlayer. The row's child widgets are looked up
 * once and cached in fields. Each call then makes the shared widgets visible again and lets the
 * ranking type choose the value text, its position, and whether the gold icon and week text stay
 * shown. It finally shows either a top-three sprite or a plain number for the position. WRanking
 * calls ShowData on reused and cloned rows, so each call sets again what an earlier call on the
 * same row may have changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankingItem : MonoBehaviour
{	
    public void ShowData(com.galvolor.plat.model.show.ShowRankPlayer rankPlayer, int rankingType, int num)
    {
        // weekText serves as the marker that the lookups below have run, so the child searches
        // happen once per row object.
        if (weekText == null)
        {
            weekText = transform.FindChild("Week/Text").GetComponent<Text>();
            vipLv = transform.FindChild("VIP").GetComponent<Image>();
            playerName = transform.FindChild("Name").GetComponent<Text>();
            playeLv = transform.FindChild("Lv").GetComponent<Text>();
            pdtransform = transform.FindChild("Money") as RectTransform;
            playerData = pdtransform.GetComponent<Text>();
            gold = transform.FindChild("gold").gameObject;
            number = transform.FindChild("Week/Image").GetComponent<Image>();
            numberText = transform.FindChild("Week/NO").GetComponent<Text>();
            numbg = transform.FindChild("Week/bg").gameObject;
        }
        // A VIP level of 0 or below hides the badge; a positive level picks sprite P_VIP_n, e.g.
        // level 3 loads P_VIP_3.
        if (rankPlayer.vipLv > 0)
        {
            string bg = string.Format("P_VIP_{0:D}", rankPlayer.vipLv);
            vipLv.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", bg);
            vipLv.gameObject.SetActive(true);
        }
        else
        {
            vipLv.gameObject.SetActive(false);
        }
        playerName.text = rankPlayer.name;
        playeLv.text = "LV." + rankPlayer.lv;
        // These widgets are turned back on each call because an earlier ranking type on this
        // reused row may have hidden them; the switch below then hides what the current type does
        // not use.
        gold.SetActive(true);
        numberText.gameObject.SetActive(true);
        number.gameObject.SetActive(true);
        weekText.gameObject.SetActive(true);
        // A ranking type not listed here keeps the value text and position left from the row's
        // earlier use.
        switch (rankingType)
        {
            case 5634:
                {
                    pdtransform.anchoredPosition = vec1;
                    weekText.gameObject.SetActive(false);
                    playerData.text = rankPlayer.gameMoney + "";
                }
                break;
            case 5633:
                {
                    pdtransform.anchoredPosition = vec2;
                    gold.SetActive(false);
                    weekText.gameObject.SetActive(false);
                    playerData.text = "捕鱼经验 "+rankPlayer.exp;
                }
                break;
            case 5635:
                {
                    pdtransform.anchoredPosition = vec2;
                    gold.SetActive(false);
                    weekText.gameObject.SetActive(false);
                    playerData.text = "比赛积分 " + rankPlayer.score;
                }
                break;
            case 5636:
                {
                    pdtransform.anchoredPosition = vec2;
                    gold.SetActive(false);
                    numberText.gameObject.SetActive(false);
                    playerData.text = "比赛积分 " + rankPlayer.score;
                    number.gameObject.SetActive(false);
                    // weekRange is read as a digit string: characters 2-5 give the start and 6-9
                    // the end, each shown as two digits, a dot and two digits. For example,
                    // 2001020108 gives 01.02-01.08.
                    string weekRange = rankPlayer.weekRange+"";
                    string startDate = weekRange.Substring(2, 4);
                    string endDate = weekRange.Substring(6, 4);
                    weekText.text = startDate.Insert(2, ".") + "-" + endDate.Insert(2, ".");
                }
                break;
        }
        // num is the zero-based position, so positions 0-2 take sprites P_Top_1 to P_Top_3. Later
        // positions show num + 1 as text, e.g. num 4 shows 5.
        if (num < 3)
        {
            string numberStr = string.Format("P_Top_{0:D}", (num + 1));
            number.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", numberStr);
        }
        else
        {
            number.gameObject.SetActive(false);
            numberText.text = (num + 1) + "";
            numbg.SetActive(true);
        }    
    }

    private Text weekText = null;
    private Image vipLv = null;
    private Text playerName = null;
    private Text playeLv = null;
    private Text playerData = null;
    private RectTransform pdtransform = null;
    private GameObject gold = null;
    private GameObject numbg = null;
    private Image number = null;
    private Text numberText = null;
    /// <summary>
    /// Value-text positions: vec1 is used for type 5634, where the gold icon stays shown, and vec2
    /// for the types that hide it.
    /// </summary>
    private Vector2 vec1 = new Vector2(210, 0);
    private Vector2 vec2 = new Vector2(175, 0);
}
