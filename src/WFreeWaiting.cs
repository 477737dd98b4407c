/*
 * Sets up a waiting screen for the current arena: up to three rank award texts, a title image
 * chosen by arena level and a tip image chosen by arena type. At the end of init it subscribes to
 * FISH_UPDATA_SIGN and sends one request; each reply writes packet.Param into the people count.
 */
using UnityEngine;
using UnityEngine.UI;
using NetTool;
using com.hawk.model;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model;
using DG.Tweening;


public class WFreeWaiting : GameWindow
{
    private Text peopnum=null;

    public override void init()
    {
        peopnum = transform.FindChild("WaitingBg/number/numImage/Text").GetComponent<Text>();
        Text[] tf = new Text[3];
        tf[0] = transform.FindChild("WaitingBg/award/faward/awardText").GetComponent<Text>();
        tf[1] = transform.FindChild("WaitingBg/award/saward/awardText").GetComponent<Text>();
        tf[2] = transform.FindChild("WaitingBg/award/caward/awardText").GetComponent<Text>();
        // rankAward is comma-separated pairs; only the part after the colon is used, as a
        // TitleData id whose AwardNum is shown.
        string[] strArr = FishWorld.CurrentArena.rankAward.Split(',');
        for (int i = 0; i < tf.Length; i++)
        {
            if (i < strArr.Length)
            {
                string[] item = strArr[i].Split(':');
                TitleData aad = DataManage.Manage.getTable<TitleData>().getData(int.Parse(item[1]));
                tf[i].text = string.Format("金币X{0}", aad.AwardNum);
            }
            else
            {
                // Award slots with no entry in rankAward hide their whole award block, the text's
                // parent.
                tf[i].transform.parent.gameObject.SetActive(false);
            }
        }
        AssetsInfo gameinfoAi = DataManage.Manage.getTable<AssetsInfo>().getData(10008);
        Image labelimg = transform.FindChild("WaitingBg/label/titleImage").GetComponent<Image>();
        // The arena row comes from GameData.ARENA_TMPL_ID, so it must be set before this window
        // initializes, as GameListItem does on entry.
        FArenaData curFArenaData = DataManage.Manage.getTable<FArenaData>().getData(GameData.ARENA_TMPL_ID);
        string tfile = string.Format("P_Title_{0:D}", curFArenaData.lv);
        labelimg.sprite = ResourcesManage.Manage.loadAsset<Sprite>("PublicImage/", "publicimage", tfile);
        labelimg.SetNativeSize();

        Image conimg = transform.FindChild("WaitingBg/number/conImage").GetComponent<Image>();
        string file = string.Format("W_Tips_{0:D}", curFArenaData.type);
        conimg.sprite = ResourcesManage.Manage.loadAsset<Sprite>(gameinfoAi.assetPath, "waiting", file);
        // The listener is registered before the request, so the reply is handled.
        Net.addMessageListener(MesOpcode.FISH_UPDATA_SIGN, netCallBack_Waiting);
        Net.send(SocketConnectTypes.Game, MesOpcode.FISH_UPDATA_SIGN, false);
    }
    private void netCallBack_Waiting(NetPacket packet)
    {
        peopnum.text = packet.Param + "";
    }

}
