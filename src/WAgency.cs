/*
 * Agency window with two panels. Panel 0 shows the player's id, two figures from the server and a
 * phone field for applying; panel 1 shows rule text. showAgency opens on panel 0 and requests
 * PROMOT_INFORMATION, and the reply fills the two figures through the listener set in init. The
 * close button steps back from panel 1 to panel 0 before it closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;

public class WAgency : GameWindow
{

    /// <summary>
    /// Three texts under Center in child order: slot 0 holds the player id, slots 1 and 2 the
    /// server figures.
    /// </summary>
    private Text[] textArray = null;

    private GameObject panel_0 = null;
    private GameObject panel_1 = null;
    private InputField phoneField = null;
    private Text detailsText = null;
    private GameObject title_0 = null;
    private GameObject title_1 = null;

    public override void init()
    {
        panel_0 = transform.FindChild("BG/Panel_0").gameObject;
        panel_1 = transform.FindChild("BG/Panel_1").gameObject;
        title_0 = transform.FindChild("BG/Title/0").gameObject;
        title_1 = transform.FindChild("BG/Title/1").gameObject;
        phoneField = panel_0.transform.FindChild("Center/3").GetComponent<InputField>();     //代理 ： 发展会员电话
        detailsText = panel_1.transform.FindChild("Text").GetComponent<Text>();
        textArray = new Text[3];
        for (int i = 0; i < textArray.Length; i++)
        {
            textArray[i] = panel_0.transform.FindChild("Center").GetChild(i).FindChild("Text").GetComponent<Text>();
        }

        Button openBtn = panel_0.transform.FindChild("ConfirmBtn").GetComponent<Button>();
        openBtn.onClick.AddListener(btnCallBack_confirm);
        Button closeBaBtn = transform.FindChild("BG/CloseBtn").GetComponent<Button>();
        closeBaBtn.onClick.AddListener(btnCallBack_close);
        Button showBtn = panel_0.transform.FindChild("DetailsBtn").GetComponent<Button>();
        showBtn.onClick.AddListener(btnCallBack_details);
        // string.Concat turns the numeric id into text. It is set once here and not refreshed when
        // the window is shown again.
        textArray[0].text = string.Concat(PlayerDataManager.Manage.Main.id);

        // This is registered once in init, so every later PROMOT_INFORMATION reply updates the stats
        // while this window exists.
        NetTool.Net.addMessageListener(MesOpcode.PROMOT_INFORMATION, netCallBack_GetInformation);
    }

    public void showAgency()
    {
        animationShow();
        showPanel(0);
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.PROMOT_INFORMATION);

    }

    private void btnCallBack_confirm()
    {
        // An empty field shows tip 120 and sends nothing.
        if (string.IsNullOrEmpty(phoneField.text))
        {
            NotifyManage.Manage.notifyTips(120);
        }
        else
        {
            CommonData sendData = new CommonData();
            sendData.str = phoneField.text;
            NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.PROMOTER_APPLY, sendData);
        }
    }

    private void btnCallBack_details()
    {
        showPanel(1);
        // Reads the competition text of CourtRulesData row 2000.
        detailsText.text = DataManage.Manage.getTable<CourtRulesData>().getData(2000).competition;
    }

    private void btnCallBack_close()
    {

        if (panel_1.activeSelf)
        {
            showPanel(0);
        }
        else
        {
            animationClose();
        }

    }

    /// <summary>
    /// Any value other than 0 or 1 hides both panels and both titles.
    /// </summary>
    private void showPanel(int openPanle)
    {
        panel_0.SetActive(openPanle == 0);
        panel_1.SetActive(openPanle == 1);

        title_0.SetActive(openPanle == 0);
        title_1.SetActive(openPanle == 1);
    }

    private void netCallBack_GetInformation(NetPacket packet)
    {
        // Expects at least two strings in strs; the first goes to slot 1 and the second to slot 2.
        CommonData data = packet.getBody<CommonData>();
        textArray[1].text = data.strs[0];
        textArray[2].text = data.strs[1];
    }
}
