/*
 * Builds a list window of four game entries from LGameData ids 2001 to 2004, using the first child
 * of Bg/Center as a template. init registers the LGameData table first, because each entry's
 * showData reads its row from it.
 */
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using com.hawk.model;

public class WGameList : GameWindow
{
    private RectTransform center = null;

    public override void init()
    {

        DataManage.Manage.createForeverDataTable<LGameData>("tmpl_lgame", "MiniGamesList/", "minigameslist");
        center = transform.FindChild("Bg/Center") as RectTransform;
        GameObject temp = center.GetChild(0).gameObject;
        // The component is added before cloning, so the copies carry it.
        temp.AddComponent<GameListItem>();

        Button close = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        close.onClick.AddListener(btnCallBack_close);

        AssetsInfo ai = DataManage.Manage.getTable<AssetsInfo>().getData(10040);
        int gameId = 2000;
        for(int i = 0;i < 4;i ++)
        {
            GameObject go = null;
            GameListItem item = null;
            if(i == 0)
            {
                go = temp;
            }
            else
            {
                go = Instantiate(temp);
                go.transform.SetParent(center, false);
            }
            item = go.GetComponent<GameListItem>();
            // Incremented before use, so the first id is 2001 and the last 2004.
            gameId += 1;
            item.showData(DataManage.Manage.getTable<LGameData>().getData(gameId),ai);
        }
    }

    public void showGameList()
    {
        animationShow();
    }

    private void btnCallBack_close()
    {
        animationClose();
    }
}
