/*
 * Rules window for one arena with four tabs: introduction, matching, ranking and reward text, all
 * read from CourtRulesData for the id given to showArenaRule. The ranking and reward tabs are
 * hidden for arenas whose FArenaData marks them quick.
 */
using UnityEngine;
using UnityEngine.UI;

public class WArenaRule : GameWindow
{
    public override void init()
    {
        Button closeBtn = transform.FindChild("bg/Close").GetComponent<Button>();
        closeBtn.onClick.AddListener(animationClose);

        explain = transform.FindChild("bg/TextBG/Text").GetComponent<Text>();

        tg1 = transform.FindChild("bg/Lable/Tg1").GetComponent<Toggle>();
        tg1.onValueChanged.AddListener((arg0) => { if (arg0) { onToggleValueChanged(0); } });
        Toggle tg2 = transform.FindChild("bg/Lable/Tg2").GetComponent<Toggle>();
        tg2.onValueChanged.AddListener((arg0) => { if (arg0) { onToggleValueChanged(1); } });
        tg3 = transform.FindChild("bg/Lable/Tg3").GetComponent<Toggle>();
        tg3.onValueChanged.AddListener((arg0) => { if (arg0) { onToggleValueChanged(2); } });
        tg4 = transform.FindChild("bg/Lable/Tg4").GetComponent<Toggle>();
        tg4.onValueChanged.AddListener((arg0) => { if (arg0) { onToggleValueChanged(3); } });
    }

    private void btnCallBack_close()
    {
        animationClose();
    }

    private Toggle tg1 = null;
    private Text explain = null;
    private int scTempId = 0;
    private Toggle tg3 = null;
    private Toggle tg4 = null;

    public void showArenaRule(int scId)
    {
        animationShow();
        // Stored before the toggle is changed, because the tab listener reads scTempId.
        scTempId = scId;
        tg1.isOn = true;
        bool showLv = !DataManage.Manage.getTable<FArenaData>().getData(scId).isQuick;
        tg3.gameObject.SetActive(showLv);
        tg4.gameObject.SetActive(showLv);
        // Called directly because setting isOn to the value it already has raises no
        // onValueChanged. Without this call, reopening on tab 0 would keep the previous arena's
        // text.
        onToggleValueChanged(0);
    }

    private void onToggleValueChanged(int id)
    {
        SoundManager.Manage.playEffect(3);

        explain.text = "";
        // Any id above 2 falls through to the reward text.
        switch (id)
        {
            case 0: explain.text = DataManage.Manage.getTable<CourtRulesData>().getData(scTempId).competition; break;//比赛简介
            case 1: explain.text = DataManage.Manage.getTable<CourtRulesData>().getData(scTempId).match; break;//匹配规则
            case 2: explain.text = DataManage.Manage.getTable<CourtRulesData>().getData(scTempId).ranking; break;//段位规则
            default: explain.text = DataManage.Manage.getTable<CourtRulesData>().getData(scTempId).reward; break;//比赛奖励
        }
    }
}
