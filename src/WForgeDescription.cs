/*
 * Lists each FBetLvData row whose rate is at least 2000, with its grand-prix bonus, and marks the
 * rows the player has reached. The first showDescription call builds the rows by cloning the
 * content's first child and sizes the scroll content. Later calls only restyle the existing rows
 * against the player's current rate.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class ForgeDescriptionItem : MonoBehaviour
{
    private Text thisName = null;

    public void showIem(FBetLvData rebate,bool iscolor)
    {
        if(!thisName)
        {
            thisName = transform.FindChild("name").GetComponent<Text>();
        }

        // Turns the fraction string into a percent, e.g. "0.1" becomes "10%".
        string rateStr = (float.Parse(rebate.bigArenaAddRate)*100) + "%";

        // Reached rows keep the text's own color; the others are wrapped in white rich text.
        if (iscolor)
        {
            thisName.text = string.Format("{0:s}大奖赛积分加成{1:s}", rebate.name, rateStr);
        }
        else
        {
            thisName.text = string.Format("<color=#FFFFFFFF>{0:s}大奖赛积分加成{1:s}</color>", rebate.name, rateStr);
        }
    }

}

public class WForgeDescription : GameWindow
{

    /// <summary>
    /// Filled on the first display and kept afterwards; later calls reuse these rows without
    /// reading the table again.
    /// </summary>
    List<FBetLvData> rebate = null;
    ForgeDescriptionItem[] itemArray = null;
    RectTransform content = null;
    /// <summary>
    /// Counts the rows created; it sets the content height.
    /// </summary>
    int haveRebate = 0;
    public override void init()
    {
        Button close = transform.FindChild("bg/over").GetComponent<Button>();
        close.onClick.AddListener(btnCallBack_Colse);
        content = transform.FindChild("bg/display/Scroll View/Viewport/Content") as RectTransform;
    }

    void showDescription()
    {
        // Compares rate values, not ids: the rate of the player's current row against each listed
        // row's rate.
        int rateId = DataManage.Manage.getTable<FBetLvData>().getData(PlayerDataManager.Manage.Main.Fish.rateMaxId).rate;

        if (rebate != null)
        {
            for (int i = 0; i < itemArray.Length; i++)
            {
                if (rateId >= rebate[i].rate)
                {
                    itemArray[i].showIem(rebate[i],true);
                }
                else
                {
                    itemArray[i].showIem(rebate[i],false);
                }
            }
        }
        else
        {
            rebate = new List<FBetLvData>();
            foreach (var item in DataManage.Manage.getTable<FBetLvData>().table)
            {
                // Only rows with rate 2000 or more are listed, in the table's enumeration order.
                if (item.Value.rate >= 2000)
                {
                    rebate.Add(item.Value);
                }
            }
            int needRebate = rebate.Count;

            itemArray = new ForgeDescriptionItem[needRebate];

            GameObject tmpGameObject = content.GetChild(0).gameObject;
            // The component is added to the template before cloning, so every Instantiate copy
            // carries it.
            tmpGameObject.AddComponent<ForgeDescriptionItem>();
            // Loops once per row; the first row reuses the existing child, the rest are copies
            // of it.
            int count = needRebate;
            for (int i = 0; i < count; i++)
            {
                GameObject go = null;
                ForgeDescriptionItem itemScript = null;
                if (i == 0)
                {
                    go = tmpGameObject;
                }
                else
                {
                    go = Instantiate(tmpGameObject);
                }

                itemScript = go.GetComponent<ForgeDescriptionItem>();

                haveRebate++;
                // Parents with worldPositionStays false, so copies keep their local layout values
                // under content.
                go.transform.SetParent(content, false);
                itemArray[i] = itemScript;
            }
            for (int i = 0; i < itemArray.Length; i++)
            {
                if (rateId >= rebate[i].rate)
                {
                    itemArray[i].showIem(rebate[i],true);
                }
                else
                {
                    itemArray[i].showIem(rebate[i],false);
                }
            }
            slideRange(haveRebate);
        }
    }
    private void slideRange(int _height)
    {
        float x = 50;
        // Height is 50 per row, e.g. 12 rows give 600; the width delta stays 0.
        content.sizeDelta = new Vector2(0, _height * x);
    }
    public void showForgeDescription()
    {
        animationShow();
        showDescription();
    }

    private void btnCallBack_Colse()
    {
        animationClose();
    }

}
