/*
 * Rename popup: showNickName hooks up the confirm and close buttons, finds the input field and
 * then shows the panel. Confirming sends the typed name to the server and leaves the panel open.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 修改姓名。
/// </summary>
public class NickName : MonoBehaviour
{
    private InputField nameField = null;

    public void showNic()
    {
        Button confirmBtn = transform.FindChild("Panel/Centre/Down/ConfirmBtn").GetComponent<Button>();
        // Remove-then-add keeps a single handler, even though showNic runs on every showing.
        confirmBtn.onClick.RemoveListener(btnCallBack_confirm);
        confirmBtn.onClick.AddListener(btnCallBack_confirm);

        Button closeBtn = transform.FindChild("Panel/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.RemoveListener(btnCallBack_close);
        closeBtn.onClick.AddListener(btnCallBack_close);

        nameField = transform.FindChild("Panel/Centre/Up/InputField").GetComponent<InputField>();
    }

    public void showNickName()
    {
        showNic();
        gameObject.SetActive(true);
    }

    private void btnCallBack_confirm()
    {
        SoundManager.Manage.playEffect(3);

        // The text is sent as it stands, even when empty. Hiding the panel after a successful
        // rename is done by the owning window's name-change handler.
        com.hawk.model.CommonData commonData = new com.hawk.model.CommonData();
        commonData.str = nameField.text;
        NetTool.Net.send<com.hawk.model.CommonData>(SocketConnectTypes.Hall, MesOpcode.PLAYER_CHANGENIKENAME, commonData);
    }
    private void btnCallBack_close()
    {
        SoundManager.Manage.playEffect(3);

        gameObject.SetActive(false);
    }
}
