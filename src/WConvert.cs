/*
 * Lets the player type an exchange code and send it. The confirm button wraps the input text in a
 * CommonData and sends it on the hall connection with GAME_CONVERT, and showConvert opens the
 * window with the field prefilled.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;

/// <summary>
/// 兑换界面
/// </summary>
public class WConvert : GameWindow {
 
	private InputField field = null;
    private string str = "";

    /// <summary>
    /// 窗口初始化
    /// </summary>
    public override void init()
    {
        field = transform.FindChild("Panel/Centre/Up/InputField").GetComponent<InputField>();
        Button closeButton = transform.FindChild("Panel/CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(BtnCallBack_close);

        Button confirmButton = transform.FindChild("Panel/Centre/Down/ConfirmButton").GetComponent<Button>();
        confirmButton.onClick.AddListener(BtnCallBack_confirm);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void BtnCallBack_close()
    {
        animationClose();
    }

    /// <summary>
    /// 确认兑换
    /// </summary>
    private void BtnCallBack_confirm()
    {
        SoundManager.Manage.playEffect(3);
        CommonData data = new CommonData();
        // The text is also kept in str and is sent as typed, with no check for an empty code.
        str = field.text;
        data.str = str;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, MesOpcode.GAME_CONVERT, data, false);
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void showConvert(string exchangeCode = "")
    {
        animationShow();
        // Any earlier input is replaced, and an empty string is used when no code is given.
        field.text = exchangeCode;
	}
}
