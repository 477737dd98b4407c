/*
 * One row of the group ranking, filled from a player report or hidden when there is none. Its
 * background sprite marks the local player's row.
 */
using UnityEngine;
using UnityEngine.UI;
using show = com.galvolor.plat.model.show;

public class FRankListItem : MonoBehaviour
{
    private Text score = null;
    private int _showPlayId = 0;

    private int showPlayId
    {
        set
        {
            // Equal ids return early, so the sprite is reloaded only when the row's player
            // changes. On a fresh row, setting 0 does nothing.
            if (_showPlayId == value)
                return;
            _showPlayId = value;
            if (_showPlayId == PlayerDataManager.Manage.Main.id)
            {
                bgImage.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", "jifen_6");
            }
            else
            {
                bgImage.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", "jifen_5");
            }
        }
    }

    private Text playName = null;
    private Image bgImage = null;

    /// <summary>
    /// Must run before showData or reset, which use the fields it fills.
    /// </summary>
    public void init()
    {
        bgImage = transform.GetComponent<Image>();
        score = transform.FindChild("score").GetComponent<Text>();
        playName = transform.FindChild("name").GetComponent<Text>();
    }

    public void showData(show.ShowPlayerReport player, int index)
    {
        if(player == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);
        showPlayId = player.id;
        playName.text = player.name;
        score.text = "" + player.score;
    }

    public void reset()
    {
        score.text = "0";
        showPlayId = 0;
    }
}
