/*
 * Fills one clickable entry of a game list from an LGameData row and, on click, checks the
 * player's balance against that row's entry range before redirecting into the game. showData looks
 * up its UI parts on the first call and stores the row. btnCallBack reads that stored row, so
 * showData must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;

public class GameListItem : MonoBehaviour {

    private Image icon = null;
    private Text condition = null;
    private Image consume = null;
    private Text minConsume = null;

    private int gameId = 0;
    private LGameData gameDate = null;

    public void showData(LGameData lgameData,AssetsInfo ai)
    {
        // References and the click listener are set up only on the first call; later refreshes
        // reuse them, so the listener is not added a second time.
        if(!icon)
        {
            icon = GetComponent<Image>();
            condition = transform.FindChild("Text").GetComponent<Text>();
            consume = transform.FindChild("Consume").GetComponent<Image>();
            minConsume = transform.FindChild("MinConsume").GetComponent<Text>();
            Button button = GetComponent<Button>();
            button.onClick.AddListener(btnCallBack);
        }
        gameId = lgameData.id;
        string icFile = string.Format("GL_Icon_{0:D}", lgameData.id);
        icon.sprite = ResourcesManage.Manage.loadAsset<Sprite>(ai.assetPath, ai.assetBundle, icFile);
        icon.SetNativeSize();

        consume.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", lgameData.consumeId+"");
        consume.SetNativeSize();

        string str = "";
        // Level 1 rows show a bounded range, e.g. min 100 and max 500 give "100-500 准入"; every
        // other level shows only the minimum.
        if (lgameData.lv == 1)
        {
            str = string.Format("{0:D}-{1:D} 准入", lgameData.gamemoneyMin, lgameData.gamemoneyMax);
        }
        else 
        {
            str = string.Format("{0:D} 以上准入", lgameData.gamemoneyMin);
        }
        condition.text = str;
        minConsume.text = lgameData.minConsume+"";
        gameDate = lgameData;
    }

    void btnCallBack()
    {
        SoundManager.Manage.playEffect(3);
        // Consume id 1003 reads the game-money balance, cast to int; any other id counts that item
        // in the bag.
        int playerconsume = gameDate.consumeId == 1003 ?(int)PlayerDataManager.Manage.Main.Basic.gameMoney:PlayerDataManager.Manage.Main.getItemNumInBag(gameDate.consumeId);
        if (playerconsume >= gameDate.gamemoneyMin)
        {
            // Only level 1 has an upper bound. A balance above the maximum gets a tip instead of
            // entry, while other levels accept any amount at or above the minimum.
            if (gameDate.lv == 1 && playerconsume > gameDate.gamemoneyMax)
            {
                NotifyManage.Manage.notifyTips(gameDate.consumeId == 1003?124:125, null, null);
            }
            else
            {
                // The chosen id is stored in GameData.ARENA_TMPL_ID, and that same value is passed
                // on in the redirect data.
                GameData.ARENA_TMPL_ID = gameId;
                CommonData cd1 = new CommonData();
                cd1.intNums.Add(6656);
                cd1.intNums.Add(GameData.ARENA_TMPL_ID);
                RedirFuncManage.Manage.callRedirFunction(4641,cd1);
            }
        }
        else
        {
            NotifyManage.Manage.notifyTips(gameDate.consumeId == 1003 ? 122 : 123, null, null);
        }
    }
}
