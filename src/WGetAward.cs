/*
 * Reward popup that reveals a received item list one slot per frame, pops the slots in and then
 * collects them. Either the get button or a countdown of about four seconds drops each item from
 * its slot onto the main player. showData stops any earlier coroutines and restarts both
 * generateItem, for the reveal, and startCountDown, for the timer. Slots are pooled children of
 * dropItem, all cloned from the first one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using com.galvolor.plat.model.show;

public class WGetAward : GameWindow {

	private Text tipsText = null;

	private Text countDown = null;

	private Transform dropItemArray= null;

	private ShowItemRecv needShowData = null;

	private HorizontalLayoutGroup hlg = null;

    private Button getAward = null;

    private AwardItem[] itemArray = null;

	public override void init()
    {
        countDown = transform.FindChild("countDown").GetComponent<Text>();
        tipsText = transform.FindChild("tipsText").GetComponent<Text>();
        dropItemArray = transform.FindChild("dropItem");
        getAward = transform.FindChild("get").GetComponent<Button>();
        getAward.onClick.AddListener(butCallBack_GetAward);
        hlg = dropItemArray.GetComponent<HorizontalLayoutGroup>();
        // Only the first slot gets AwardItem here; slots cloned from it carry the component.
        dropItemArray.GetChild(0).gameObject.AddComponent<AwardItem>();
    }

	public void showData(ShowItemRecv sir,ItemRecvData ird){
		hlg.enabled = true;
		getAward.gameObject.SetActive (false);
		toTopShow ();
        // Stopping earlier coroutines keeps a new reward from running beside an old timer.
        // generateItem runs up to its first yield inside this call, so needShowData is set by the
        // time showData returns.
        StopAllCoroutines();
		StartCoroutine (generateItem (sir,ird));
		StartCoroutine (startCountDown ());
	}

	private void butCallBack_GetAward(){
		SoundManager.Manage.playEffect ((int)SoundClip.SoundClip_Public.Button);
		StopAllCoroutines ();
		gameObject.SetActive (false);
        // Each item is dropped on its own from its slot's world position. Off the game connection
        // each count is set to 1 first, which also changes the stored ShowItemRecv.
        for (int i = 0; i < needShowData.item.Count; i++)
        {
            List<ShowItem> sItemList = new List<ShowItem>();
            if (NetTool.Net.HeartbeatLocation != SocketConnectTypes.Game)
            {
                needShowData.item[i].num = 1;
            }
            sItemList.Add(needShowData.item[i]);
            DropItemManage.Manage.dropItem_MainPlayer(sItemList, dropItemArray.GetChild(i).position);
        }
    }

	private IEnumerator generateItem(ShowItemRecv sir,ItemRecvData ird)
    {
        // All slots are hidden and their tweens killed first, so slots left over from a longer
        // earlier reward stay hidden.
        for (int j = 0; j < dropItemArray.childCount; j++)
        {
            Transform t = dropItemArray.GetChild(j);
            t.DOKill();
            t.gameObject.SetActive(false);
        }

        needShowData = sir;
        itemArray = new AwardItem[sir.item.Count];
        int max = Mathf.Max(sir.item.Count, dropItemArray.childCount);
        for (int i = 0; i < max; i++)
        {
            if (i < sir.item.Count)
            {
                Transform go = null;
                if (i < dropItemArray.childCount)
                {
                    go = dropItemArray.GetChild(i);
                }
                else
                {
                    go = GameObject.Instantiate(dropItemArray.GetChild(0)).transform;
                    go.SetParent(dropItemArray, false);
                }
                AwardItem ai = go.GetComponent<AwardItem>();
                itemArray[i] = ai;
                ai.showItem(sir.item[i]);
                // One slot per frame, so items appear one after another while the layout group
                // places them.
                yield return new WaitForEndOfFrame();
            }
            else
            {
                dropItemArray.GetChild(i).gameObject.SetActive(false);
            }
        }

        tipsText.text = ird.title;
        // Reward 6411 also plays an extra sound effect.
        if (ird.id == 6411) {
            SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.FpProp);
        }

        // The layout group is turned off before the pops so the slots keep the positions it gave
        // them while they animate; showData turns it back on for the next reward.
        hlg.enabled = false;
        for (int i = 0; i < itemArray.Length; i++)
        {
            itemArray[i].showAnimation();
        }
        getAward.gameObject.SetActive(true);
	}

	private IEnumerator startCountDown()
    {
		// Shows 3, 2, 1, 0 one second apart and then collects, so the reward is taken about four
		// seconds after showData even if the button is never pressed.
		int time = 3;
		while (time >= 0) {
			countDown.text = ""+time;
			time--;
			yield return new WaitForSeconds (1);
		}
		butCallBack_GetAward ();
	}

    /// <summary>
    /// Staggers each slot's pop by 0.1 s, then waits 0.7 s, the length of AwardItem's scale
    /// sequence, before showing the get button.
    /// </summary>
    private IEnumerator ShowItem(AwardItem[] items)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].showAnimation();
            yield return new WaitForSeconds(0.1f);
        }
        yield return new WaitForSeconds(0.7f);
        getAward.gameObject.SetActive(true);
    }
} 
