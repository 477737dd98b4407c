/*
 * Lets the player type a message and send it as a world broadcast. Opening the window clears the
 * input. Confirm refuses empty text with tip 120 and keeps the window open; otherwise it sends the
 * text in CommonData.str over the hall connection and closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;

/// <summary>
/// 大喇叭
/// </summary>
public class WBroadcast : GameWindow {
	InputField ifd = null;

	public override void init()
	{
		Button confirm = base.transform.FindChild("Bg/ConfirmBtn").GetComponent<Button>();
		confirm.onClick.AddListener(this.btncallback_confirm);

		Button close = base.transform.FindChild("Bg/Close").GetComponent<Button>();
		close.onClick.AddListener(this.btncallback_close);

		ifd = base.transform.FindChild("Bg/InputField").GetComponent<InputField>();
    }

    public void showBroadcast()
    {
		animationShow();
		ifd.text = "";
    }

	void btncallback_confirm() 
	{
		SoundManager.Manage.playEffect(3);
		if(string.IsNullOrEmpty(ifd.text)) 
		{
			NotifyManage.Manage.notifyTips(120, null, null);
			return;
        }

		CommonData data = new CommonData();
		data.str = ifd.text;
		NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, MesOpcode.WORLD_BROADCAST, data, false, null);
		btncallback_close();
	}

	void btncallback_close() 
	{
		animationClose();
	}
}
