/*
 * Wires the in-game menu: a toggle slides the panel in and out, and buttons open the help window
 * and the fish list window, switch sound, and try to leave the arena. The introduction button is
 * hidden when the Exchange permission is 0. waiting() only changes which tip the exit button shows
 * while the group still has actors.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FMenu : MonoBehaviour
{


    private Transform arrow;

    void Awake()
    {

        Toggle togBtn = transform.GetComponent<Toggle>();
        togBtn.onValueChanged.AddListener(shoOrHide);
        arrow = transform.FindChild("toggle/Checkmark");

        Button introductionBtn = transform.FindChild("menuBG/Introduction").GetComponent<Button>();
        introductionBtn.onClick.AddListener(btnCallBack_introduction);
        if (ChannelPermission.Manage.getPermission("Exchange") == 0)
        {
            introductionBtn.gameObject.SetActive(false);
        }



        Button fishBtn = transform.FindChild("menuBG/fish").GetComponent<Button>();
        fishBtn.onClick.AddListener(btnCallBack_Fish);


        Toggle soundBtn = transform.FindChild("menuBG/sound").GetComponent<Toggle>();
        // SavePlayState 0 or below shows the toggle on, and the handler writes 0 for on and 1 for
        // off.
        soundBtn.onValueChanged.AddListener(btnCallBack_Sound);
        //这里我么需要在进来的时候取出玩家是否勾选的数值，根据数值设置isOn
        soundBtn.isOn = (SoundManager.Manage.SavePlayState > 0) ? false : true;

        Button exitBtn = transform.FindChild("menuBG/exit").GetComponent<Button>();
        exitBtn.onClick.AddListener(btnCallBack_Exit);

    }

    public void shoOrHide(bool soh)
    {
        // True turns the arrow to 0 degrees and tweens the panel to x 0 over half a second; false
        // turns it 180 degrees and slides the panel to x -80.
        if (soh)
        {
            arrow.transform.localEulerAngles = Vector3.zero;
            (transform as RectTransform).DOAnchorPosX(0f, 0.5f);
        }
        else
        {
            arrow.transform.localEulerAngles = new Vector3(0,0, 180);
            (transform as RectTransform).DOAnchorPosX(-80f, 0.5f);
        }

    }


    /// <summary>
    /// 赔率按钮
    /// </summary>
    void btnCallBack_introduction()
    {
        WindowManage.Manage.createWindow<WMenuhelp>(WindowID.Menuhelp, (wMenuhelp) => { wMenuhelp.showmenuhelp(); });
    }

    private bool isAwait = false;


    public void waiting()
    {
        isAwait = true;
    }

    void btnCallBack_Exit()
    {
        // While groupActorNum is above zero the exit is refused with tip 128 after waiting(),
        // otherwise tip 87. Redirect 5120 is called only at zero.
        if (FishWorld.CurrentArena.groupActorNum > 0)
        {
            if (isAwait)
            {
                NotifyManage.Manage.notifyTips(128);
            }
            else
            {
                NotifyManage.Manage.notifyTips(87);
            }
            return;
        }

        RedirFuncManage.Manage.callRedirFunction(5120);
    }

    void btnCallBack_Sound(bool isOn)
    {
        SoundManager.Manage.SavePlayState = isOn ? 0 : 1;
    }

    void btnCallBack_Fish()
    {
        WindowManage.Manage.createWindow<WFingerling>(WindowID.Fingerling, (wFingerling) => { wFingerling.showData(GameData.ARENA_TMPL_ID); });
    }


}
