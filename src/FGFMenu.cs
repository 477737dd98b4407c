/*
 * Runs the slide-out side menu. Clicking the menu toggles it between x = 0 and x = -55 and flips
 * the arrow, and its children handle sound, exit and the introduction window.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FGFMenu : MonoBehaviour
{

	private RectTransform rectTransform = null;
	private Transform arrow;
	/// <summary>
	/// Starts true, which matches the open position and the unrotated arrow.
	/// </summary>
	private bool showState = true;


	private void Awake ()
	{
		rectTransform = transform as RectTransform;

		Button btn_show = transform.GetComponent<Button> ();
		btn_show.onClick.AddListener (setShowState);

		arrow = transform.FindChild ("Arrow");
	
		Toggle tgl_sound = transform.FindChild ("menuBG/sound").GetComponent<Toggle> ();
		tgl_sound.onValueChanged.AddListener (btnCallBack_Sound);
		// The listener is already attached, so setting isOn here fires btnCallBack_Sound when the
		// value changes. That call writes 0 or 1 back to the saved state.
		tgl_sound.isOn = SoundManager.Manage.SavePlayState <= 0;

		Button btn_exit = transform.FindChild ("menuBG/exit").GetComponent<Button> ();
		btn_exit.onClick.AddListener (btnCallBack_Exit);

		Button btn_introduce = transform.FindChild ("menuBG/introduce").GetComponent<Button> ();
		btn_introduce.onClick.AddListener (btnCallBack_Introduce);
	}
		

	private void setShowState ()
	{
		showState = !showState;
		if (showState) {
			arrow.transform.localEulerAngles = Vector3.zero;
			rectTransform.DOAnchorPosX (0, 0.5f);
		} else {
			arrow.transform.localEulerAngles = new Vector3 (0, 0, 180);
			rectTransform.DOAnchorPosX (-55, 0.5f);
		}
		
	}

	private void btnCallBack_Sound (bool isOn)
	{
		// An on toggle stores 0 and an off toggle stores 1, and Awake reads the state back with
		// the same meaning.
		SoundManager.Manage.SavePlayState = isOn ? 0 : 1;
	}
			
	private void btnCallBack_Exit ()
    {
        // makersType values 2, 4 and 3 each block the exit with their own tip; any other value
        // calls redirect function 5120.
        if (PlayerDataManager.Manage.Main.gflower.makersType == 2)
        {
            NotifyManage.Manage.notifyTips(161, null, null);
            return;
        }
        else if (PlayerDataManager.Manage.Main.gflower.makersType == 4)
        {
            NotifyManage.Manage.notifyTips(162, null, null);
            return;
        }
        else if (PlayerDataManager.Manage.Main.gflower.makersType == 3)
        {
            NotifyManage.Manage.notifyTips(163, null, null);
            return;
        }
        else
        {
            RedirFuncManage.Manage.callRedirFunction(5120, null);
        }
	}

	private void btnCallBack_Introduce ()
	{
		WindowManage.Manage.createWindow<WIntroduction> (WindowID.Introduce, (Introduce) => {
			Introduce.showRechargeRebat();
		}, null, true);
	}
}
