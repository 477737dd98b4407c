/*
 * Shows details for a group of four arena entries. Show takes GameData.ARENA_TMPL_ID as the base
 * id, sets the title sprite from the arena type and the group size, then selects the first tab.
 * Each tab offsets the base id by 0 to 3, and showData writes that id back to
 * GameData.ARENA_TMPL_ID and fills the opening time, entry field and first award. The rule and
 * sign-up buttons act on the selected id.
 */
using UnityEngine;
using UnityEngine.UI;


public class WQuick : GameWindow
{
    public override void init()
    {
        Button closeBtn = transform.FindChild("bg/Close").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_Close);

        titleImage = transform.FindChild("bg/title/number/Image").GetComponent<Image>();

        openTime = transform.FindChild("bg/openTime/Text").GetComponent<Text>();
        contentRenShu = transform.FindChild("bg/content/Tiaojian/renshu").GetComponent<Text>();
        paotai = transform.FindChild("bg/content/Tiaojian/paotai").GetComponent<Text>();
        goldTextArr = new Text[4];
        goldTextArr[0] = transform.FindChild("bg/content/Ranking/1/Text").GetComponent<Text>();
        goldTextArr[1] = transform.FindChild("bg/content/Ranking/2/Text").GetComponent<Text>();
        goldTextArr[2] = transform.FindChild("bg/content/Ranking/3/Text").GetComponent<Text>();
        goldTextArr[3] = transform.FindChild("bg/content/Ranking/4/Text").GetComponent<Text>();

        Button huliBtn = transform.FindChild("bg/ButtonBg/Bisai").GetComponent<Button>();
        huliBtn.onClick.AddListener(btnCallBack_Rulse);
        Button singUpBtn = transform.FindChild("bg/ButtonBg/Baoming").GetComponent<Button>();
        singUpBtn.onClick.AddListener(btnCallBack_SingUp);

        // Toggles are told apart by their GameObject names, which btnCallBack_Toggle matches
        // against cj, zj, gj and jy. toggle is declared inside the loop, so each lambda keeps its
        // own.
        Transform group = transform.FindChild("bg/Left");
        for (int i = 0; i < group.childCount; i++)
        {
            Toggle toggle = group.GetChild(i).GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((arg0) => { btnCallBack_Toggle(arg0, toggle.name); });
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        animationShow();
        // The base id is read before showData overwrites GameData.ARENA_TMPL_ID. Because tab picks
        // write the offset id back, the next Show starts from the id of the last chosen tab.
        showArenaData = GameData.ARENA_TMPL_ID;
        AssetsInfo aInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10005);

        FArenaData fAData = DataManage.Manage.getTable<FArenaData>().getData(GameData.ARENA_TMPL_ID);
        // Arena types 4, 5 and 6 choose Qk_Type_1 to Qk_Type_3; any other type keeps the previous
        // sprite.
        if (fAData.type == 4)
        {
            titleImage.sprite = ResourcesManage.Manage.loadAsset<UnityEngine.Sprite>(aInfo.assetPath, aInfo.assetBundle, "Qk_Type_1");
        }
        else if (fAData.type == 5)
        {
            titleImage.sprite = ResourcesManage.Manage.loadAsset<UnityEngine.Sprite>(aInfo.assetPath, aInfo.assetBundle, "Qk_Type_2");
        }
        else if (fAData.type == 6)
        {
            titleImage.sprite = ResourcesManage.Manage.loadAsset<UnityEngine.Sprite>(aInfo.assetPath, aInfo.assetBundle, "Qk_Type_3");
        }

        titleImage.SetNativeSize();

        contentRenShu.text = string.Format("人\t数：{0:D}人", fAData.groupActorNum);

        Transform group = transform.FindChild("bg/Left");
        Toggle toggle = group.GetChild(0).GetComponent<Toggle>();
        // Turning the first toggle on raises its listener only if it was off, so the direct call
        // makes sure the base id is shown either way.
        toggle.isOn = true;
        btnCallBack_Toggle(true, "cj");
    }

    /// <summary>
    /// 显示具体数据信息
    /// </summary>
    /// <param name="tmlpId">id</param>
    public void showData(int tmlpId)
    {
        GameData.ARENA_TMPL_ID = tmlpId;
        FArenaData fAreaData = DataManage.Manage.getTable<FArenaData>().getData(tmlpId);
        if (string.IsNullOrEmpty(fAreaData.openTime))
        {
            openTime.text = "全天开放";
        }
        else
        {
            // An openTime with more than one dash is treated as two ranges split by a comma, e.g.
            // 10:00-12:00,18:00-20:00 shows both ranges. With one dash, the two parts form a
            // single range, e.g. 10:00-12:00.
            string[] openTimes = fAreaData.openTime.Split('-');
            if (openTimes.Length > 2)
            {
                openTimes = fAreaData.openTime.Split(',');
                openTime.text = string.Format("开放时间{0:s}和{1:s}", openTimes[0], openTimes[1]);
            }
            else
            {
                openTime.text = string.Format("开放时间{0:s}-{1:s}", openTimes[0], openTimes[1]);
            }
        }

        // enterConsume is split on colons, and its second field goes into the paotai text, e.g.
        // a:500 shows 500.
        string[] s = fAreaData.enterConsume.Split(':');

        paotai.text = s[1] ;

        // rankAwardArr[0,1] is looked up as a TitleData id, and its AwardNum fills only the first
        // award line; the other three lines keep their text.
        TitleData titleData = DataManage.Manage.getTable<TitleData>().getData(fAreaData.rankAwardArr[0,1]);
        goldTextArr[0].text = titleData.AwardNum+"";
    }

    private void btnCallBack_Toggle(bool isOn, string name)
    {
        SoundManager.Manage.playEffect(3);
        if (isOn)
        {
            switch (name)
            {
                // A name not listed leaves scTempId unchanged and shows that id again.
                case "cj":
                    scTempId = showArenaData;
                    break;
                case "zj":
                    scTempId = showArenaData + 1;
                    break;
                case "gj":
                    scTempId = showArenaData + 2;
                    break;
                case "jy":
                    scTempId = showArenaData + 3;
                    break;
            }
            showData(scTempId);
        }
    }

    private void btnCallBack_Close()
    {
        animationClose();
    }

    private void btnCallBack_Rulse()
    {
        SoundManager.Manage.playEffect(3);
        WindowManage.Manage.createWindow<WArenaRule>(WindowID.ArenaRule, delegate (WArenaRule wArenaRule) {
            // scTempId is read when the window callback runs, so it uses the tab selected at that
            // moment.
            wArenaRule.showArenaRule(scTempId);
        });
    }

    private void btnCallBack_SingUp()
    {
        SoundManager.Manage.playEffect(3);
        com.hawk.model.CommonData data = new com.hawk.model.CommonData();
        // Sign-up sends 6400 and the current arena id, which showData keeps equal to the id of the
        // tab shown.
        data.intNums.Add(6400);
        data.intNums.Add(GameData.ARENA_TMPL_ID);
        RedirFuncManage.Manage.callRedirFunction(4641, data);
    }

    private Text openTime = null;
    private Text contentRenShu = null;

    private Text paotai = null;
    private Text[] goldTextArr = null;
    private Image titleImage;
    private int showArenaData = 0;
    private int scTempId = 0;
}
