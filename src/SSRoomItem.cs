/*
 * One room entry in the lobby's room list: setData fills an occupancy bar, a seat count and a list
 * number. On its first call it also wires the entry's button to enter that room.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 大厅界面房间选择列表
/// </summary>
public class SSRoomItem : MonoBehaviour
{
    private int _id = 0;
    private Text indexNum = null;
    private Button _button = null;
    private Scrollbar scrollbar = null;
    private Text scrollbarText = null;
    private Image scrollbarHandle = null;
    public void setData(int idex, int id, int playerNum, Sprite[] handle)
    {
        _id = id;

        if (_button == null)
        {
            _button = transform.GetComponent<Button>();
            // Added only once. The handler reads the _id field at click time, so a reused entry
            // joins whichever room it was last set to.
            _button.onClick.AddListener(() =>
            {
                SoundManager.Manage.playEffect(3);
                // ROOM_ID is set here because it is packed into the request below.
                GameData.ROOM_ID = _id;

                com.hawk.model.CommonData commonData = new com.hawk.model.CommonData();
                commonData.intNums.Add(6400);
                commonData.intNums.Add(GameData.ARENA_TMPL_ID);
                commonData.intNums.Add(GameData.ROOM_ID);
                RedirFuncManage.Manage.callRedirFunction(4641, commonData);
            });
        }

        if (scrollbar == null)
        {
            Transform sTran = transform.FindChild("Scrollbar");
            scrollbar = sTran.GetComponent<Scrollbar>();
            scrollbarText = sTran.FindChild("Text").GetComponent<Text>();
            scrollbarHandle = sTran.FindChild("Sliding Area/Handle").GetComponent<Image>();
        }

        // With no players, the handle is hidden rather than drawn at zero size.
        if (playerNum == 0)
        {
            scrollbarHandle.gameObject.SetActive(false);
        }
        else
        {
            scrollbarHandle.gameObject.SetActive(true);
        }

        // Seats are fixed at four: 3 players gives a size of 0.75 and the text "3/4", while 4
        // players also switches to the second handle sprite.
        scrollbar.size = playerNum * 1.0f / 4f;
        scrollbarText.text = playerNum + "/4";
        scrollbarHandle.sprite = handle[playerNum < 4 ? 0 : 1];

        if (indexNum == null)
        {
            indexNum = transform.FindChild("numText").GetComponent<Text>();
        }
        indexNum.text = "" + idex;
    }
}
