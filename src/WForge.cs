/*
 * Drives the forge window, which upgrades the player's rate level using the FBetLvData row after
 * the current rateMaxId as the target. init wires the controls, fish and bag update events, and
 * the BAG_FORGE network replies. showData rebuilds every display from player data and reruns after
 * each of those updates and after a forge is sent. The forge button sends a request holding only
 * whether crystal is used. The reply starts displayResult, which shows a success or failure panel
 * for two seconds while isForge and the disabled close button block input. When no next row
 * exists, the window switches to a maxed-out state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using NetTool;
using com.hawk.model;
using DG.Tweening;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
using System;

public class WForge : GameWindow
{
    private Text targetRate = null;

    private Text currentRate = null;

    private Text bigArenaAddRate = null;

    private Text baseSuccRate = null;

    private Transform weaponImage = null;

    private WForgeItem[] forgeItem = null;

    private Text crystalNum = null;

    private Toggle useCrystal = null;

    private Text tipsText = null;

	/// <summary>
	/// Whether the bag holds enough crystal for the row's addSuccItem; while false, turning the
	/// crystal toggle on is refused.
	/// </summary>
	private bool isMeet = false;

	/// <summary>
	/// Crystal shortfall reported in the refusal tip; set only when isMeet is false.
	/// </summary>
	private int num = 0;

    private GameObject maxNum = null;

    private GameObject mul = null;

    /// <summary>
    /// Whole-number percentages taken from the table values divided by 100.
    /// </summary>
    private int nowAddSuccRate = 0;

    private int nowBaseSuccRate = 0;

	private GameObject tips = null;

    private Button[] item = null;

    /// <summary>
    /// Gate for sending a forge request; cleared while a request or result panel is pending and in
    /// the maxed state.
    /// </summary>
    private bool isForge = true;

    /// <summary>
    /// Per-slot flags for whether the bag holds enough of each required item; the tips marker stays
    /// on only when the scan meets no false flag.
    /// </summary>
    private bool[] isTips = null;

	/// <summary>
	/// True when no FBetLvData row exists after the current level.
	/// </summary>
	private bool isFull = false;

    private Button closeButton = null;

    private GameObject chenggong = null;

    private GameObject shibai = null;

    public override void init()
    {
        closeButton = transform.FindChild("window/bg/close").GetComponent<Button>();
        closeButton.onClick.AddListener(btnCallBack_Colse);
        tips = transform.FindChild("window/bg/content/tips").gameObject;
		targetRate = transform.FindChild("window/bg/content/mul/numText").GetComponent<Text>();
        currentRate = transform.FindChild("window/bg/content/capIm/Text").GetComponent<Text>();
        bigArenaAddRate = transform.FindChild("window/bg/content/captext/num").GetComponent<Text>();
        baseSuccRate = transform.FindChild("window/bg/content/bottom/forge/Text").GetComponent<Text>();
        maxNum = transform.FindChild("window/bg/content/MaxNum").gameObject;
        mul = transform.FindChild("window/bg/content/mul").gameObject;

        weaponImage = transform.FindChild("window/bg/content/propIm");
        Transform middle = transform.FindChild("window/bg/content/prop");
        // Adds one WForgeItem per child of the prop container at runtime; the same children also
        // get the item button listener below.
        forgeItem = new WForgeItem[middle.childCount];
        for(int i = 0;i < forgeItem.Length;i ++)
        {
            GameObject go = middle.GetChild(i).gameObject;
            forgeItem[i] = go.AddComponent<WForgeItem>();
            forgeItem[i].init();
        }

        item = new Button[middle.childCount];
        for (int i = 0; i < item.Length; i++)
        {
            item[i] = middle.GetChild(i).GetComponent<Button>();
            item[i].onClick.AddListener(btnCallBack_item);
        }

		crystalNum = transform.FindChild("window/bg/content/bottom/Toggle/rimIm/Text").GetComponent<Text>();
        useCrystal = transform.FindChild("window/bg/content/bottom/Toggle").GetComponent<Toggle>();
		useCrystal.onValueChanged.AddListener (toggleValueChanged_useCrystal);
		tipsText = transform.FindChild("window/bg/content/bottom/Toggle/txtbg/Text").GetComponent<Text>();
        Button forge = transform.FindChild("window/bg/content/bottom/forge").GetComponent<Button>();
        forge.onClick.AddListener(btnCallBack_Forge);

        Button prompt = transform.FindChild("window/bg/prompt").GetComponent<Button>();
        prompt.onClick.AddListener(() =>
            {
                WindowManage.Manage.createWindow<WForgeDescription>(WindowID.forgeDescription, (WForgeDescription wForgeDescription) =>
                    {
                        wForgeDescription.showForgeDescription();
                    });
            });

        chenggong = transform.FindChild("window/bg/chenggong").gameObject;

        shibai = transform.FindChild("window/bg/shibai").gameObject;

        // These subscriptions make showData rerun whenever fish or bag data changes.
        PlayerDataManager.Manage.Main.UpdataFish += UpdataPlayerDataHandler_Fish;
        PlayerDataManager.Manage.Main.UpdataBag += UpdataPlayerDataHandler_Bag;

        NetTool.Net.addMessageListener(MesOpcode.BAG_FORGE, netCallBack_forgingSuccess);
        NetTool.Net.addErrorListener(MesOpcode.BAG_FORGE, netCallBack_forgingFailed);
    }

    /// <summary>
    /// Success and error replies for BAG_FORGE both go to displayResult: 4 selects the success
    /// panel and 5 the failure panel.
    /// </summary>
    void netCallBack_forgingSuccess(NetPacket packet)
    {
        StartCoroutine(displayResult(4));
    }

    void netCallBack_forgingFailed(NetPacket packet)
    {
        StartCoroutine(displayResult(5));
    }

    IEnumerator displayResult(int num)
    {
        // Blocks forging and closing while the result panel is shown.
        isForge = false;
        closeButton.enabled = false;
        if(num == 4)
        {
            chenggong.SetActive(true);
        }else if(num == 5)
        {
            shibai.SetActive(true);
        }

        // The panel stays for 2 seconds; then both panels are hidden and forging and closing are
        // enabled again.
        yield return new WaitForSeconds(2.0f);

        chenggong.SetActive(false);
        shibai.SetActive(false);
        isForge = true;
        closeButton.enabled = true;

        // Same scan as in showData: the first false flag turns tips off and stops, so tips stays
        // on only if every flag is true.
        for (int i = 0; i < isTips.Length; i++)
        {
            if(isTips[i])
            {
                tips.SetActive(true);
            }else
            {
                tips.SetActive(false);
                break;
            }
        }
    }

    public void show()
    {
        // Returns early when already visible, so repeated calls neither replay the animation nor
        // reset isForge.
        if (gameObject.activeSelf) return;
        isForge = true;
        animationShow();
        showData();

        chenggong.SetActive(false);
        shibai.SetActive(false);
    }

	private void showData()
	{
        // rateMaxId is the player's current level; the target row is this id plus one.
        int Id = PlayerDataManager.Manage.Main.Fish.rateMaxId;
		currentRate.text = "" + DataManage.Manage.getTable<FBetLvData>().getData(Id).rate;

		int nextId = Id + 1;
        FBetLvData fbetLvData = null;
		if (DataManage.Manage.getTable<FBetLvData>().table.ContainsKey(nextId))
		{
            isTips = new bool[4];
            fbetLvData = DataManage.Manage.getTable<FBetLvData>().getData(nextId);
            // openItem holds comma-separated "itemId:count" pairs, e.g. "3001:2,3002:5" means 2 of
            // item 3001 and 5 of item 3002. Slots past the list are hidden and flagged false.
            string[] openItems = fbetLvData.openItem.Split(',');

            for (int i = 0; i < forgeItem.Length; i++)
            {
                forgeItem[i].showData(i < openItems.Length ? openItems[i] : "");
                if (i >= openItems.Length)
                {
                    isTips[i] = false;
                    continue;
                }
                // The index is already below openItems.Length here, so the empty-string fallback
                // is not taken.
                string[] temp = (i < openItems.Length ? openItems[i] : "").Split(':');
                int itemId = int.Parse(temp[0]);
                int num = int.Parse(temp[1]);
                forgeItem[i].showData(i < openItems.Length ? openItems[i] : "");
                int itemNum = PlayerDataManager.Manage.Main.getItemNumInBag(itemId);
                if (itemNum >= num)
                {
                    isTips[i] = true;
                }
                else
                {
                    isTips[i] = false;
                }
            }

            for (int i = 0; i < isTips.Length; i++)
            {
                if (isTips[i])
                {
                    tips.SetActive(true);
                }
                else
                {
                    tips.SetActive(false);
                    break;
                }
            }

            targetRate.text = "" + fbetLvData.rate;
			isFull = false;
		}
		else 
		{
			// Maxed out: the current row supplies the bonus and crystal data, the target
			// multiplier is replaced by the MaxNum marker, the crystal toggle is locked and all
			// slots are cleared.
			isForge = false;
            fbetLvData = DataManage.Manage.getTable<FBetLvData>().getData(Id);

            mul.SetActive(false);
            maxNum.SetActive(true);

			useCrystal.interactable = false;
            for (int i = 0; i < forgeItem.Length; i++)
            {
                forgeItem[i].showData("");
            }

			isFull = true;
        }
        // bigArenaAddRate is a fractional string, so "0.05" shows as "5%".
        bigArenaAddRate.text = (float.Parse(fbetLvData.bigArenaAddRate) * 100) + "%";

		// addSuccItem is "itemId:count"; only the count at index 1 is used, both in the tip text
		// and in the crystal check.
		string[] superItem = fbetLvData.addSuccItem.Split(':');
        // Integer division drops the remainder: addSuccRate 1550 gives 15.
        nowAddSuccRate = fbetLvData.addSuccRate / 100;
        tipsText.text = string.Format("所需水晶精华<color=#33F14CFF>{0:s}</color>颗\n" + "<color=#F3ED10FF>勾选后增加{1:F0}%成功</color>", superItem[1], nowAddSuccRate);

        nowBaseSuccRate = fbetLvData.baseSuccRate/100;
        baseSuccRate.text = string.Format("当前成功率:{0:F0}%", nowBaseSuccRate);

        weaponImage.gameObject.SetActive(true);
        // Old weapon previews are destroyed before the new one loads, so the container holds only
        // the latest instance.
        for (int i = 0; i < weaponImage.childCount; i++)
        {
            Destroy(weaponImage.GetChild(i).gameObject);
        }
        string bundleName = string.Format("Cannon_{0:D}", PlayerDataManager.Manage.Main.Fish.weaponId);
        // The callback instantiates the loaded prefab, offsets it 30 units down and parents it
        // under weaponImage, keeping its local values.
        ResourcesManage.Manage.loadAsset<GameObject>("Cannon_Effect/", string.Format("cannone_{0:D}", PlayerDataManager.Manage.Main.Fish.weaponId), bundleName, (GameObject go) => {
            go = Instantiate(go) as GameObject;
            go.transform.localPosition = new Vector3(0, -30, 0);
            go.transform.SetParent(weaponImage, false);
        });

        // Holds the bag count of item 5005, which is compared with the crystal count required by
        // addSuccItem.
        int crystalId = PlayerDataManager.Manage.Main.getItemNumInBag(5005);
		crystalNum.text = "" + crystalId;

		// The toggle is reset on every refresh. With enough crystal it becomes interactable;
		// otherwise the shortfall is stored in num.
		useCrystal.isOn = false;
        if(crystalId >= int.Parse(superItem[1]))
        {
            crystalNum.color = Color.green;
            useCrystal.interactable = true;
            isMeet = true;
        }
        else 
        {
			crystalNum.color = Color.red;
            isMeet = false;
            num = int.Parse(superItem[1]) - crystalId;
        }

        // In the maxed state, or while a request or result is pending, the ready marker is hidden
        // whatever the item counts are.
        if(!isForge)
        {
            tips.SetActive(false);
        }
	}

	private void toggleValueChanged_useCrystal(bool ison)
	{
        // Without enough crystal the toggle is forced back off and a tip reports the shortfall;
        // the text below then shows the base rate.
        if (!isMeet)
        {
		    useCrystal.isOn = false;
            NotifyManage.Manage.notifyTips(98, null, num+"");
        }

		if(useCrystal.isOn)
		{
			// The shown rate is a plain sum, e.g. base 30 plus extra 15 gives 45%.
			baseSuccRate.text = string.Format("当前成功率:{0:F0}%", (nowBaseSuccRate + nowAddSuccRate));
		}
		else
		{
			baseSuccRate.text = string.Format("当前成功率:{0:F0}%", nowBaseSuccRate);
		}
	}

    private void btnCallBack_Forge()
    {
        SoundManager.Manage.playEffect(3);

        // In the maxed state isFull lets the button reach sendForge, which then finds no next row
        // and shows tip 41.
        if (isForge)
        {
            sendForge();
        }

        if (isFull)
        {
            sendForge();
        }
    }

    void sendForge()
    {
        // Checks again at send time that a next row exists instead of relying on the flags.
        int nextId = PlayerDataManager.Manage.Main.Fish.rateMaxId + 1;
        if (DataManage.Manage.getTable<FBetLvData>().table.ContainsKey(nextId))
        {
            CommonData commonData = new CommonData();
            commonData.intNum = useCrystal.isOn ? 1 : 0;
            // Cleared before sending, so further presses are ignored until displayResult sets it
            // back.
            isForge = false;
            Net.send(Net.HeartbeatLocation, MesOpcode.BAG_FORGE, commonData, false);
            // Refreshes at once; with isForge now false, this hides the ready marker.
            showData();
        }
        else
        {
            NotifyManage.Manage.notifyTips(41, null, null);
        }    
    }

    private void btnCallBack_item()
    {
        SoundManager.Manage.playEffect(3);

		// Item slots lead to buying. Players with isFirstGiftBay go to the mall, first through the
		// new package window when more than 3 guide gifts remain; others see the first-pay window.
		// Every path ends with showMall(4).
		if (PlayerDataManager.Manage.Main.Mall.isFirstGiftBay)
		{
			if (PlayerDataManager.Manage.Main.Mall.remainGuideGiftId.Count > 3)
			{
                WindowManage.Manage.createWindow<WNewPackage>(WindowID.NewPackage, (WNewPackage wNewPackage) =>
                {
                    wNewPackage.closeAction = () =>
                    {
                        WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (WMall wMall) =>
                        {
                            wMall.showMall(4);
                        });
                    };
                    wNewPackage.showNewPackage(0);
                });
			}
			else
			{
                WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (WMall wMall) =>
                {
                    wMall.showMall(4);
                });
			}
		}
		else
		{
            WindowManage.Manage.createWindow<WFirstPay>(WindowID.FirstPay, (WFirstPay wFirstPay) =>
                {
                    wFirstPay.closeAction = () =>
                    {
                        WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (WMall wMall) =>
                        {
                            wMall.showMall(4);
                        });
                    };
                    wFirstPay.showFirstPay();
                });
		}
    }

	private void btnCallBack_Colse ()
	{
		animationClose ();
	}

	/// <summary>
	/// Both update handlers ignore their arguments and rebuild the whole view.
	/// </summary>
	private void UpdataPlayerDataHandler_Fish(short opconde, ShowFish fish)
	{
		showData ();
	}

	private void UpdataPlayerDataHandler_Bag(short opconde, ShowBag bag)
	{
		showData ();
	}
}
