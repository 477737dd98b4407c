/*
 * Shows a window listing a PokedexData row's three fish groups, labelled special, bonus and
 * ordinary. createFishLayout keeps content child 0 as its template and destroys the other
 * children. It then stacks one FingerlingItem per non-empty group from the top down and sets the
 * content height to their total. Each FingerlingItem fills a six-column grid with GetItem cells
 * from a comma-separated list of fish ids and resizes itself. GetItem shows one fish's name,
 * either its note or its rate, and its icon.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using com.hawk.model;

//精灵界面
public class WFingerling : GameWindow
{
    private RectTransform content;
    public override void init()
    {
        Button OffButton = transform.FindChild("Panel/Title/OffButton").GetComponent<Button>();
        OffButton.onClick.AddListener(OffButtonHandler);
        content = transform.FindChild("Panel/FishScroll View/Viewport/Content") as RectTransform;
        content.GetChild(0).gameObject.AddComponent<FingerlingItem>();
    }
    public void showData(int id)
    {
        animationShow();
        PokedexData data = DataManage.Manage.getTable<PokedexData>().getData(id);
        string[] dataStr = { data.special, data.reward, data.ordinary };
        string[] name = { "特殊鱼", "奖金鱼", "普通鱼" };
        createFishLayout(name, dataStr);
    }

    private void createFishLayout(string[] name, string[] dataStr)
    {
        // name and dataStr are parallel arrays. A length mismatch leaves the layout untouched.
        if (dataStr.Length != name.Length) return;
        GameObject item = content.GetChild(0).gameObject;
        // Children are destroyed from the last index down to 1, keeping the template at index 0.
        for (int c = content.childCount - 1; c > 0; c--)
        {
            Destroy(content.GetChild(c).gameObject);
        }
        float y = 0;
        bool iSSpecial = false;
        // The first non-empty group reuses the template and is the only one drawn with iSSpecial
        // true, whichever group that turns out to be.
        bool iSFest = true;
        for (int i = 0; i < dataStr.Length; i++)
        {
            if (!string.IsNullOrEmpty(dataStr[i]))
            {
                GameObject itemTmp = null;
                FingerlingItem fish;
                if (iSFest)
                {
                    iSFest = false;
                    itemTmp = item;
                    iSSpecial = true;
                }
                else
                {
                    itemTmp = Instantiate(item);
                    iSSpecial = false;
                }
                fish = itemTmp.GetComponent<FingerlingItem>();
                // showData runs before the height is read, because createItem resizes the item
                // first.
                fish.showData(name[i], dataStr[i], iSSpecial);
                RectTransform rt = itemTmp.transform as RectTransform;
                rt.SetParent(content, false);
                Vector3 pos = rt.localPosition;
                pos.y = y;
                rt.localPosition = pos;
                // Each group is placed below the previous one. With heights 200 and 150 the
                // positions are 0 and -200, and the content height becomes 350.
                y -= rt.sizeDelta.y;
            }
        }
        Vector2 sizeDelta = content.sizeDelta;
        sizeDelta.y = -y;
        content.sizeDelta = sizeDelta;
    }
    private void OffButtonHandler()
    {
        animationClose();
    }
}

public class FingerlingItem : MonoBehaviour
{
    private RectTransform grid = null;

    /// <summary>
    /// Sets the group title, then fills and sizes the grid. Callers pass only non-empty data.
    /// </summary>
    public void showData(string name, string data, bool iSSpecial)
    {
        Transform titleText = transform.FindChild("Title/TitleText");
        titleText.GetComponent<Text>().text = name;
        createItem(data, iSSpecial);
    }

    private void createItem(string data, bool iSSpecial)
    {
        // The grid and its template cell are looked up once, and child 0 gets GetItem.
        if (grid == null)
        {
            grid = transform.FindChild("GridLayout") as RectTransform;
            grid.GetChild(0).gameObject.AddComponent<GetItem>();
        }
        GameObject item = grid.GetChild(0).gameObject;
        string[] fishIds = data.Split(',');
        AssetsInfo assetInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10014);
        // Reuses existing cells, instantiates missing ones, and destroys surplus ones past the id
        // count.
        int count = Mathf.Max(fishIds.Length, grid.childCount);
        for (int i = 0; i < count; i++)
        {
            if (i < fishIds.Length)
            {
                GameObject itemTmp = null;
                if (i < grid.childCount)
                {
                    itemTmp = grid.GetChild(i).gameObject;
                }
                else if (i == 0)
                {
                    itemTmp = item;
                }
                else
                {
                    itemTmp = Instantiate(item);
                }
                itemTmp.transform.SetParent(grid, false);
                GetItem getItem = itemTmp.GetComponent<GetItem>();
                getItem.ShowData(int.Parse(fishIds[i]), assetInfo.assetPath, iSSpecial);
            }
            else
            {
                Destroy(grid.GetChild(i).gameObject);
            }
        }
        // Row count rounds up over 6 per row, so 13 ids give 3 rows. The height is (cellSize.y +
        // spacing.y) times rows.
        int rows = fishIds.Length % 6 > 0 ? fishIds.Length / 6 + 1 : fishIds.Length / 6;
        GridLayoutGroup layout = grid.GetComponent<GridLayoutGroup>();
        float height = (layout.cellSize.y + layout.spacing.y) * rows;
        Vector2 gridSize = grid.sizeDelta;
        gridSize.y = height;
        grid.sizeDelta = gridSize;
        RectTransform rt = transform as RectTransform;
        Vector2 sizeDelta = rt.sizeDelta;
        // The item's height is the grid height plus 55 for the title area.
        sizeDelta.y = grid.sizeDelta.y + 55f;
        rt.sizeDelta = sizeDelta;
    }
}

public class GetItem : MonoBehaviour
{
    private Image icon = null;
    private GameObject frame = null;
    private Text nameText = null;
    private Text rateText = null;
    private Text speciesOfNoteText = null;

    /// <summary>
    /// Child lookups run only on the first call. Fish id i is looked up in the FFishData table.
    /// </summary>
    public void ShowData(int i, string assetPath, bool iSSpecial)
    {
        if (icon == null)
        {
            icon = transform.FindChild("Icon").GetComponent<Image>();
            frame = transform.FindChild("Frame").gameObject;
            nameText = transform.FindChild("nameText").GetComponent<Text>();
            rateText = transform.FindChild("rateText").GetComponent<Text>();
            speciesOfNoteText = transform.FindChild("Text").GetComponent<Text>();
        }
        FFishData fishData = DataManage.Manage.getTable<FFishData>().getData(i);
        nameText.text = fishData.name;
        // A non-empty note replaces the rate. Without a note, the rate text shows only when
        // awardRate is above 0.
        if (fishData.speciesOfNote.Length > 0)
        {
            speciesOfNoteText.gameObject.SetActive(true);
            rateText.gameObject.SetActive(false);
            speciesOfNoteText.text = fishData.speciesOfNote;
        }
        else
        {
            speciesOfNoteText.gameObject.SetActive(false);
            rateText.gameObject.SetActive(fishData.awardRate > 0);
            rateText.text = fishData.awardRate + "倍";
        }
        string res = string.Format("Finger_{0:D}", fishData.res);
        icon.sprite = ResourcesManage.Manage.loadAsset<Sprite>(assetPath, "fingerling", res);
        icon.SetNativeSize();
        // The frame shows only for items in groups drawn with iSSpecial false.
        if (iSSpecial)
        {
            frame.SetActive(false);
        }
        else
        {
            frame.SetActive(true);
        }
        // Fish id 208 is hidden when the "Exchange" permission is 0.
        if (ChannelPermission.Manage.getPermission("Exchange") == 0 && i == 208)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
