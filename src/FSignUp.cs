/*
 * A toggle button for the sign-up window. Start hooks up the click and loads two label sprites,
 * and the second sprite depends on the arena type. setShow records the open state, sets the label
 * sprite and opens a WSign window under the grandparent transform when the state turns on. Turning
 * it off only changes the label sprite.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using com.galvolor.plat.model.enums;

public class FSignUp : MonoBehaviour {
	Image btnName = null;
	bool showing = false;
	Sprite[] spriteArr;
	void Start(){
		Button button = transform.GetComponent<Button>();	
		button.onClick.AddListener(btnCallBack_SignUp);
		btnName = transform.GetChild (0).GetComponent<Image>();
		spriteArr = new Sprite[2];
		spriteArr [0] = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", "SignUpBM");
		if(FishWorld.CurrentArena.type==(Int32)FArenaData.FArenaType.qm){
			spriteArr [1] = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", "SignUpQM");
		}else if(FishWorld.CurrentArena.type==(Int32)FArenaData.FArenaType.dj){
			spriteArr [1] = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", "SignUpDJ");
		}
	}

	/// <summary>
	/// 面板开合
	/// </summary>
	/// <param name="isShow">boolean 开关</param>
	public void setShow(bool isShow){
		// Repeated calls with the same value return early, so the window is not created twice.
		if (isShow == showing) return;
		showing = isShow;
		// The first sprite appears only while opening and unsigned, and every other case uses the
		// second.
		if (showing == true &&!PlayerDataManager.Manage.Main.Fish.isSigned) {
			btnName.sprite=spriteArr[0];
		}else{
			btnName.sprite=spriteArr[1];
		}
		if (showing) {
			WindowManage.Manage.createWindow<WSign> (WindowID.Sign, (WSign wSign) => {
				wSign.show();
			}, transform.parent.parent);
		}
	}
	private void btnCallBack_SignUp(){
		setShow (!showing);
	}
}
