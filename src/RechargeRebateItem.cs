/*
 * Drives one row of the recharge rebate list. showData caches the row's child widgets on its first
 * call, then fills the name, the param text and the award icons. updataStatus chooses which of the
 * four state widgets is visible. The claim button sends a claim request for the cached task and
 * switches the row to its claimed look at once. The static WRechargeRebate.isWei flag links the
 * rows: a claim sets it, and the first row shown as not yet reached clears it to display the
 * remaining amount.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using com.galvolor.plat.model.show;

public class RechargeRebateItem : MonoBehaviour
{
    private Text wenzi = null;
    private Text money = null;
    private RectTransform contentAward = null;
    private RectTransform features = null;
    private Button can = null;
    private Image not = null;
    private Image no = null;
    private Image noyet = null;
    private Text yet = null;
    private Button goNoyet = null;
    private TaskData reBate = null;
    public void showData(TaskData rebate, ShowTask rebateTask)
    {
        // Child lookups and listener registration run only on the first call, because wenzi stays
        // set afterwards, so repeat calls reuse the cached references and add no second listener.
        if (wenzi == null)
        {
            wenzi = transform.FindChild("zhuangshi/wenzi").GetComponent<Text>();
            money = transform.FindChild("Money").GetComponent<Text>();

            contentAward = transform.FindChild("jiangli") as RectTransform;
            features = transform.FindChild("Features") as RectTransform;

            can = features.transform.FindChild("can").GetComponent<Button>();
            can.onClick.AddListener(btnCallBack_GetAward);

            not = features.transform.FindChild("not").GetComponent<Image>();
            no = features.transform.FindChild("no").GetComponent<Image>();
            noyet = features.transform.FindChild("noyet").GetComponent<Image>();
            yet = noyet.transform.FindChild("yet").GetComponent<Text>();
            goNoyet = features.transform.FindChild("noyet").GetComponent<Button>();
            goNoyet.onClick.AddListener(btnCall_GetNoyet);
            
        }
        // The table row is looked up by the server task id and kept for the claim request; it is
        // separate from the rebate argument used for display.
        reBate = DataManage.Manage.getTable<TaskData>().getData(rebateTask.id);
        wenzi.text = rebate.name;
        money.text = rebate.param;

        // Child 0 of the award area is the template: award 0 fills it directly, and each later
        // award fills a copy parented to the same area, with column 0 of awardArr giving the icon
        // name and column 1 the count.
        Image baseImage = contentAward.GetChild(0).GetComponent<Image>();
        Image contentItem = null ; 
        for( int i = 0 ; i < rebate.awardArr.GetLength(0); i++){
            if(i==0)
            {
                contentItem = baseImage;
                Image reward = contentItem.transform.FindChild("reward").GetComponent<Image>();
                Text rewardtext = contentItem.transform.FindChild("reward/num").GetComponent<Text>();
                reward.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", rebate.awardArr[i,0] + "");
                rewardtext.text = rebate.awardArr[i,1]+"";
          }
            else{
                contentItem= Instantiate(baseImage) as Image;
                contentItem.transform.SetParent(contentAward, false);
                Image reward = contentItem.transform.FindChild("reward").GetComponent<Image>();
                Text rewardtext = contentItem.transform.FindChild("reward/num").GetComponent<Text>();
                reward.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", rebate.awardArr[i,0] + "");
                rewardtext.text = rebate.awardArr[i,1]+"";
            }
        }
    }

    private void btnCallBack_GetAward(){
        SoundManager.Manage.playEffect(1001);
        CommonData _cd = new CommonData();
        _cd.intNum = reBate.id;
        NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, MesOpcode.TASKS_GET_TASK, _cd, false);
        WRechargeRebate.isWei = true;
        can.gameObject.SetActive(false);
        not.gameObject.SetActive(true);
        no.gameObject.SetActive(false);
        noyet.gameObject.SetActive(false);
    }

    private void btnCall_GetNoyet(){
        // Opens the mall window on tab 4 from the not-yet-reached button.
        WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (WMall wMall) => {
            wMall.showMall(4);
        }, null, true);
    }

    /// <summary>
    /// nowNum selects the state: 1 hides the claim widgets and shows either the remaining amount or
    /// the plain not-reached mark, 2 shows only the claim button, 3 shows only the claimed mark,
    /// and any other value leaves the widgets as they are.
    /// </summary>
    public void updataStatus(TaskData rebate, ShowTask rebateTask, int nowNum) {
        switch (nowNum) { 
            case 1:
                can.gameObject.SetActive(false);
                not.gameObject.SetActive(false);
                no.gameObject.SetActive(false);
                // Only one row per refresh shows the remaining amount, because the flag is cleared
                // here; for example, a param of "100" with a task value of 30 displays 70.
                if (WRechargeRebate.isWei)
                {
                    WRechargeRebate.isWei = false;
                    noyet.gameObject.SetActive(true);
                    yet.text = int.Parse(rebate.param) - rebateTask.value + "";
                }
                else {
                    noyet.gameObject.SetActive(false);
                    no.gameObject.SetActive(true);
                }
                break;
            case 2:
                can.gameObject.SetActive(true);
                not.gameObject.SetActive(false);
                no.gameObject.SetActive(false);
                noyet.gameObject.SetActive(false);
                break;
            case 3:
                can.gameObject.SetActive(false);
                not.gameObject.SetActive(true);
                no.gameObject.SetActive(false);
                noyet.gameObject.SetActive(false);
                break;
        }
    }
}
