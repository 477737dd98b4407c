/*
 * Controls the player's action panel: a static handle exposes the instance, showOrHide flips its
 * visibility, and setPostion anchors the button group to a bottom corner. The button group and all
 * its click handlers are set up the first time the buttons property is read. The auto-fire button
 * toggles the own cannon's autoAttack. It will not turn auto-fire off while the cannon has the
 * Locked attribute. It opens the month card window when the player's fish data does not allow
 * auto-shot.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.enums;

public class FPlayerMenu : MonoBehaviour
{
    private static FPlayerMenu _PButton;
    public static FPlayerMenu PButton
    {
        get { return _PButton; }
    }

    private RectTransform _buttons;
    private Animator _pmAnimator;

    private RectTransform buttons
    {
        get
        {
            // Listeners are attached inside this null check, so they are added once. Until
            // something reads buttons, such as setPostion, none of these buttons respond.
            if (_buttons == null)
            {
                _buttons = transform.GetChild(0) as RectTransform;
                Button openBtn = transform.GetComponent<Button>();
                openBtn.onClick.AddListener(() =>
                {
                    showOrHide();
                });
                Button face = _buttons.FindChild("face").GetComponent<Button>();
                face.onClick.AddListener(() =>
                {
                    SoundManager.Manage.playEffect(3);
                });
                Button chat = _buttons.FindChild("chat").GetComponent<Button>();
                chat.onClick.AddListener(() =>
                {
                    SoundManager.Manage.playEffect(3);
                });
                Button change = _buttons.FindChild("change").GetComponent<Button>();
                change.onClick.AddListener(() =>
                {
                    WindowManage.Manage.createWindow<WChangeCannon>(WindowID.ChangeCannon, (cc) => { cc.showChangeCannon(); });
                });
                Button autoFire = _buttons.FindChild("autoFire").GetComponent<Button>();
                autoFire.onClick.AddListener(() =>
                {
                    SoundManager.Manage.playEffect(3);
                    // The own cannon is looked up by the main player's id on every click.
                    FCannon mSelfCannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);
                    if (mSelfCannon.autoAttack)
                    {
                        // While Locked is set, a click leaves auto-attack on.
                        if (!mSelfCannon.attrib.getAttribBool(AttribType.Locked))
                        {

                            mSelfCannon.autoAttack = false;
                        }
                     
                    }
                    else
                    {
                        ////开启自动开火回修改字段
                        if (PlayerDataManager.Manage.Main.Fish.isCanAutoShot)
                        {
                            mSelfCannon.autoAttack = true;
                        }
                        else
                        {
                            WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, (wMonthCard) => { wMonthCard.showMonthCard(); });
                        }
                    }
                });
            }
            return _buttons;
        }

    }

    private Animator pmAnimator
    {
        get
        {
            if (_pmAnimator == null)
            {
                _pmAnimator = GetComponent<Animator>();
            }
            return _pmAnimator;
        }
    }

    void Awake()
    {
        _PButton = this;
    }

    void OnDestroy()
    {
        _PButton = null;
    }

    private bool isShow = true;
    public void showOrHide()
    {
        SoundManager.Manage.playEffect(3);
        // When isShow becomes false this object goes inactive, and its own open button can no
        // longer be clicked. Showing it again takes a call through PButton.
        isShow = !isShow;
        pmAnimator.SetBool("soh", isShow);
        gameObject.SetActive(isShow);
    }

    public void setPostion(float x)
    {
        // A positive x anchors the group bottom-left, and zero or negative bottom-right; y is
        // always 100. Example: -150 gives bottom-right anchors at (-150, 100).
        if (x > 0)
        {
            buttons.anchorMin = AnchoredTools.LeftDown[0];
            buttons.anchorMax = AnchoredTools.LeftDown[1];
        }
        else
        {
            buttons.anchorMin = AnchoredTools.RightDown[0];
            buttons.anchorMax = AnchoredTools.RightDown[1];
        }
        buttons.anchoredPosition = new Vector2(x, 100);
    }

}
