/*
 * Shows the end-of-match settlement window. init caches text and image references under bg and
 * picks the visible rows, title, hint text and replay icon by arena type (type 2 versus all
 * others). It also registers a FISH_SIGN_UP listener. showData then fills the cached references
 * from a ShowGameReport, so init must run first. The replay button sends a sign-up request and
 * hides the window, and the sign-up reply opens and shows the countdown window.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WAccount : GameWindow {
    Image titleName = null;
    Text byjfText = null;
    Text power = null;
    Text cannonText = null;
    Text vipText = null;
    Text tzText = null;
    Text wodjfText = null;
    Text pmText = null;
    Text jlName = null;
    Image jlImage = null;
    Text ewjlText = null;
    Text battleMoneyText = null;
    Text battleAdd = null;
    public override void init()
    {
        Button colseBtn = transform.FindChild("bg/close").GetComponent<Button>();
        colseBtn.onClick.AddListener(btnCallBack_Colse);
        titleName = transform.FindChild("bg/title/name").GetComponent<Image>();
        byjfText = transform.FindChild("bg/Item/byjf/Text").GetComponent<Text>();
        power = transform.FindChild("bg/Item/power/Text").GetComponent<Text>();
        cannonText = transform.FindChild("bg/Item/cannon/Text").GetComponent<Text>();
        vipText = transform.FindChild("bg/Item/vip/Text").GetComponent<Text>();
        tzText = transform.FindChild("bg/Item/tz/Text").GetComponent<Text>();
        wodjfText = transform.FindChild("bg/wdjf/Text").GetComponent<Text>();
        pmText = transform.FindChild("bg/pm/Text").GetComponent<Text>();
        jlName = transform.FindChild("bg/jl/Text").GetComponent<Text>();
        jlImage = transform.FindChild("bg/jl/award").GetComponent<Image>();
        ewjlText = transform.FindChild("bg/ts/number").GetComponent<Text>();
        Text ts = transform.FindChild("bg/ts/Text").GetComponent<Text>();
        Image battleMoney = transform.FindChild("bg/battle/Image").GetComponent<Image>();
        battleMoneyText = transform.FindChild("bg/battle/Image/Text").GetComponent<Text>();
        battleAdd = transform.FindChild("bg/battle/battleAdd").GetComponent<Text>();
        Button battle = transform.FindChild("bg/battle").GetComponent<Button>();
        battle.onClick.AddListener(btnCallBack_Replay);

        // Assets entry 10007 supplies the path of the title sprites. The arena is looked up again
        // by GameData.ARENA_TMPL_ID rather than read from FishWorld.CurrentArena.
        AssetsInfo a = DataManage.Manage.getTable<AssetsInfo>().getData(10007);//结算图
        FArenaData arena = DataManage.Manage.getTable<FArenaData>().getData(GameData.ARENA_TMPL_ID);

        string titleNameStr = "";
        // The power row is only hidden in the else branch and never re-enabled here, so in type 2
        // arenas its visibility comes from the prefab.
        if (arena.type == 2) 
        {
            titleNameStr = "AC_Name_1";
            ewjlText.text = 100 + "";
            cannonText.transform.parent.gameObject.SetActive(true);
            vipText.transform.parent.gameObject.SetActive(true);
            ts.text = "首次积分超过2400可获得";
            battleMoney.sprite = GameTools.loadItemRes(1002);
        }
        else
        {
            titleNameStr = "AC_Name_2";
            ewjlText.text = 20 + "";
            cannonText.transform.parent.gameObject.SetActive(false);
            vipText.transform.parent.gameObject.SetActive(false);
            power.transform.parent.gameObject.SetActive(false);
            ts.text = "首次积分超过1600可获得";
            battleMoney.sprite = GameTools.loadItemRes(1003);
        }
        battleMoney.SetNativeSize();
        titleName.sprite = ResourcesManage.Manage.loadAsset<Sprite>(a.assetPath, "account",titleNameStr);
        titleName.SetNativeSize();

        // The listener is added on each init call, alongside any other FISH_SIGN_UP listeners.
        NetTool.Net.additionalMessageListener(MesOpcode.FISH_SIGN_UP, netCallBack_SignUp);
    }
    public void showData(com.galvolor.plat.model.show.ShowGameReport gr)
    {
        toTopShow();
        byjfText.text = gr.scoreBase + "";
        power.text = "+" + gr.addRatePercent + "%";
        cannonText.text = "+" + gr.addWeaponPercent + "%";
        vipText.text = "+" + gr.addVipPercent + "%";
        tzText.text = "+" + gr.addBattlePercent + "%";
        wodjfText.text = gr.scoreTotal + "";
        pmText.text = gr.curRank + "";
        // Arena 1005 shows the replay money divided by 10000 with a 万 suffix, so 120000 displays
        // as "12万"; other arenas show the raw value.
        if (FishWorld.CurrentArena.id == 1005)
        {
            battleMoneyText.text = (gr.replayRealMoney/10000) + "万";
        }
        else
        {
            battleMoneyText.text = gr.replayRealMoney + "";
        }
        battleAdd.text = "再次挑战加成" + gr.replayAddBattlePercent + "%";
        FItemData itemData = DataManage.Manage.getTable<FItemData>().getData(gr.awardItem.tmplId);
        // Item name followed by the count and 个: five of an item shows as its name plus "5个".
        jlName.text = string.Format("{0:s}{1:D}个", itemData.name, gr.awardItem.num);
        jlImage.sprite = GameTools.loadItemRes(itemData.id);
        jlImage.SetNativeSize();
    }
    void btnCallBack_Colse()
    {
        // Closing only deactivates the object, so init's cached references and listener stay in
        // place for the next showData.
        gameObject.SetActive(false);
    }
    void btnCallBack_Replay()
    {
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FISH_SIGN_UP, false);
        btnCallBack_Colse();
    }
    void netCallBack_SignUp(NetPacket packet)
    {
        WindowManage.Manage.createWindow<WCountDown>(WindowID.CountDown, delegate(WCountDown wCountDown)
        {
            wCountDown.show();
        }, null, true);
    }
}
