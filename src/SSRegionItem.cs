/*
 * One entry in the lobby's region list: setData labels it, picks a load badge and stores the click
 * callback. The lazily wired button forwards each click to that callback together with the region
 * id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public delegate void SSRIBtnCallBack(int id, Button button);
/// <summary>
/// 大厅界面左边区域选择列表item
/// </summary>
public class SSRegionItem : MonoBehaviour
{
    private Button _button = null;
    private Text _btntext = null;
    private Image _label = null;
    private SSRIBtnCallBack callBack = null;
    public int id
    {
        get { return _id; }
    }
    private int _id = 0;

    public void setData(int id, string rName, float hpn, Sprite[] label, SSRIBtnCallBack btnCallBack)
    {
        _id = id;
        if (_btntext == null)
        {
            _btntext = button.transform.GetChild(0).GetComponent<Text>();
        }
        // The displayed number is one-based: id 0 with the name "A" shows "A1区".
        _btntext.text = string.Format("{0:s}{1:D}区", rName, _id + 1);

        if (_label == null)
        {
            _label = this.transform.Find("label").GetComponent<Image>();
        }
        // hpn is the region's fill ratio. For example, 0.5 is above 0.4 and not above 0.75, so it
        // gets label[1].
        if (hpn <= 0.4f)
        {
            _label.sprite = label[0];
        }
        else if (hpn <= 0.75f)
        {
            _label.sprite = label[1];
        }
        else
        {
            _label.sprite = label[2];
        }

        callBack = btnCallBack;
    }

    public Button button
    {
        // The listener is added only once, on first access. It reads callBack and id when clicked,
        // so later setData calls retarget it without adding more handlers.
        get
        {
            if (_button == null)
            {
                _button = this.transform.Find("button").GetComponent<Button>();
                _button.onClick.AddListener(() =>
                {
                    if (callBack != null) callBack(id, _button);
                });
            }
            return _button;
        }
    }

}
