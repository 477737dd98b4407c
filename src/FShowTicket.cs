/*
 * Shows a ticket panel when the bag count of item 9204 changes. Awake caches the count and
 * subscribes to bag updates, and each change calls showTicket. showTicket scales the panel open,
 * shows the value and sprite of the first goods entry that the new count has not reached, and
 * closes the panel six seconds later. goodsList fills both the goods list and spriteDictionay on
 * first read. setPostion anchors the panel to one lower corner and picks the matching background
 * sprite.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using com.galvolor.plat.model.template;
using System.Collections.Generic;

public class FShowTicket : MonoBehaviour {
	Text _number = null;
	Image _goodsName = null;
	List<TemplGoods> _goodsList = null;
	RectTransform _rtm = null;
	Text number {
		get{
			if(_number == null){
				_number = transform.FindChild("NumberText").GetComponent<Text>();
			}
			return _number;
		}
	}
	Image goodsName {
		get{
			if(_goodsName == null){
				_goodsName = transform.FindChild("NameText").GetComponent<Image>();
			}
			return _goodsName;
		}
	}
	List<TemplGoods> goodsList {
		get{
			if(_goodsList == null){
				int[] goodsIds = new int[]{ 48, 46, 45, 43, 42, 41 };
				_goodsList = new List<TemplGoods>();
				// The sprite lookup is created only inside this getter, so it stays null until
				// goodsList is first read; showTicket reads goodsList before it indexes
				// spriteDictionay.
				spriteDictionay = new Dictionary<int, Sprite>();
				for (int i = 0; i < goodsIds.Length; i++) {
					_goodsList.Add(GoldTable.instance.getGold(goodsIds[i]));
					string spriteName = string.Format("Fish_Ticket_{0:D}", goodsIds[i]);
					var sp = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish", spriteName);
					spriteDictionay.Add(goodsIds[i], sp);
				}
			}
			return _goodsList;
		}
	}
	RectTransform rtm {
		get{
			if(_rtm == null){
				_rtm = transform as RectTransform;
			}
			return _rtm;
		}
	}
	int ticketNum = 0;
	Dictionary<int, Sprite> spriteDictionay = null;
	// Use this for initialization
	void Awake () {
		ticketNum = PlayerDataManager.Manage.Main.getItemNumInBag (9204);
		PlayerDataManager.Manage.Main.UpdataBag +=UpdataPlayerData_Bag;
	}
	/**
	 * 展示标签
	 **/
	private void showTicket(int count){
		transform.DOScaleY (1, 0.5f);
		// Entries are checked in goodsIds order and the first one whose consume count is above the
		// current count wins.
		for (int i = 0; i < goodsList.Count; i++) {
			if(goodsList[i].consumeItem!=null)
			if(count<goodsList[i].consumeItem.num){
				// Shows the shortfall times 0.02, so with a consume count of 100 and a current
				// count of 40 it shows 1.2元.
				number.text=(float)((goodsList[i].consumeItem.num-count)*0.02)+"元";
				goodsName.sprite = spriteDictionay[goodsList[i].id];
				goodsName.SetNativeSize();
				break;
			}
		}
		// Drops any pending close so that each update keeps the panel open for a full six seconds.
		CancelInvoke ();
		Invoke ("closeTicket", 6);
	}
	private void closeTicket(){
		transform.DOScaleY (0, 0.5f);
	}
	public void setPostion(float x){
		Image uImage;
		uImage=GetComponent<Image>();
		
		string imageName = "";
		float myenumx=0;
		// Zero and negative x both take the right-down branch.
		if(x >0){
			rtm.anchorMin =AnchoredTools.LeftDown[0];
			rtm.anchorMax =AnchoredTools.LeftDown[1];
			imageName="Fish_ticket_1";
			myenumx=170;
		}else{
			rtm.anchorMin =AnchoredTools.RightDown[0];
			rtm.anchorMax =AnchoredTools.RightDown[1];
			imageName="Fish_ticket_2";
			myenumx=-170;
		}		
		uImage.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Fish/UI/", "fish",imageName);
		uImage.SetNativeSize();
		rtm.anchoredPosition = new Vector2(myenumx,140);
	}

	private void UpdataPlayerData_Bag(Int16 opconde,com.galvolor.plat.model.show.ShowBag bag){
		// Other bag updates that leave this item's count unchanged do not reopen the panel.
		if (ticketNum !=PlayerDataManager.Manage.Main.getItemNumInBag (9204)) {
			ticketNum = PlayerDataManager.Manage.Main.getItemNumInBag (9204);
			showTicket(ticketNum);
		}
	}
}
