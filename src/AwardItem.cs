/*
 * Two pieces of reward and gift UI. AwardItem fills one reward slot from a ShowItem with an icon
 * and a count, then plays a pop-in scale animation; callers invoke showItem first and
 * showAnimation afterwards. WGiveWarhead is a window where the player picks how many of one bag
 * item to give and types a target player ID. The player confirms twice before the gift request
 * goes to the hall connection. The window also listens for bag updates and closes once the bag
 * holds fewer of that item than the cap it read when opened.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using com.galvolor.plat.model.show;
using com.hawk.model;

public class AwardItem : MonoBehaviour {
    
    /// <summary>
    /// The Image, Text and LayoutElement are looked up on the first showItem call. The null check
    /// on icon guards all three, so they are always found together.
    /// </summary>
    private Image icon = null;
    private Text numText = null;

    private LayoutElement le = null;

    /// <summary>
    /// Template ID of the sprite now shown, so a reused slot only reloads its sprite when the item
    /// type changes.
    /// </summary>
    private int iconId = 0;

    public void showItem(ShowItem sItem)
    {
       
        if (icon == null) {
            icon = transform.GetComponent<Image>();
            numText = transform.FindChild("Text").GetComponent<Text>();
            le = transform.GetComponent<LayoutElement>();
        }

        if (iconId != sItem.tmplId)
        {
            icon.sprite = GameTools.loadItemRes(sItem.tmplId);
            icon.SetNativeSize();
            iconId = sItem.tmplId;
        }


		// For template 9204 the count is scaled by 0.02 and suffixed with 元, e.g. num 150 shows
		// "3元"; every other item shows the raw count.
		if (sItem.tmplId == 9204) {
			numText.text = (float)(sItem.num * 0.02) + "元";
		} else {
			numText.text = "" + sItem.num;
		}

        // The slot is activated at zero scale so it takes its place but stays invisible until
        // showAnimation grows it.
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
    }
    
	public void showAnimation(){
        // Stops tweens still running on this transform, so a repeated call restarts the pop
        // instead of stacking on it.
        transform.DOKill();
        gameObject.SetActive(true);
        // Grows to full size in 0.25 s, shrinks to 30% in 0.3 s, then returns to full size in 0.15
        // s, 0.7 s in all.
        var s = DOTween.Sequence();
		s.Append(transform.DOScale(Vector3.one, 0.25f));
		s.Append(transform.DOScale(Vector3.one * 0.3f, 0.3f));
        s.Append(transform.DOScale(Vector3.one, 0.15f));

        // Runs when the sequence is killed, which with DOTween's default auto-kill also happens on
        // completion, so the slot ends at full scale either way.
        s.OnKill(()=> { transform.localScale = Vector3.one; });
    }

}



public class WGiveWarhead : GameWindow {

    private Text numText = null;
    private InputField playerField = null;
    private Image icon = null;
    /// <summary>
    /// Amount chosen for the gift, kept between 1 and maxNum by the plus and minus buttons.
    /// </summary>
    private long number = 0;
    private int playerId = 0;

    private int itemId = 0;

    /// <summary>
    /// How many of the item the bag held when the window opened; lowered when a bag update reports
    /// fewer.
    /// </summary>
    private long maxNum = 0;


    private GameObject boxNotify = null;
    private Text textNotif = null;

	public override void init(){
        numText = transform.FindChild("Bg/Center/Number/Text").GetComponent<Text>();
        boxNotify = transform.FindChild("Bg/Center/bg2").gameObject;
        textNotif = boxNotify.transform.FindChild("notifyText").GetComponent<Text>();
        playerField = transform.FindChild("Bg/Center/PlayerID/InputField").GetComponent<InputField>();

        Button addBtn = transform.FindChild("Bg/Center/Number/Add").GetComponent<Button>();
        addBtn.onClick.AddListener(btnCallBack_add);

        Button minusBtn = transform.FindChild("Bg/Center/Number/Minus").GetComponent<Button>();
        minusBtn.onClick.AddListener(btnCallBack_minus);

        Button conformBtn = transform.FindChild("Bg/Center/ConfirmBtn").GetComponent<Button>();
        conformBtn.onClick.AddListener(btnCallBack_firstconfirm);

        Button closeBtn = transform.FindChild("Bg/Center/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);

        Button yesBtn = boxNotify.transform.FindChild("buttons/yesButton").GetComponent<Button>();
        yesBtn.onClick.AddListener(btnCallBack_confirm);

        Button noBtn = boxNotify.transform.FindChild("buttons/noButton").GetComponent<Button>();
        noBtn.onClick.AddListener(btnCallBack_cancel);

        icon = transform.FindChild("Bg/Center/Icon/Image").GetComponent<Image>();

        //监听背包物品数据
        PlayerDataManager.Manage.Main.UpdataBag += UpdataPlayerDataHandler_Bag;
    }

	/// <summary>
	/// Resets the form for one item: empty player ID, amount 1 and a cap read from the bag. With 0
	/// in the bag the amount still starts at 1, since the plus button only raises it below the cap.
	/// </summary>
	public void showGiveWarhead(int tmplId,long itemCount){
		animationShow ();
        icon.sprite = ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", "" + tmplId);
		icon.SetNativeSize ();
        playerField.text = "";
		number = 1;
        maxNum = PlayerDataManager.Manage.Main.getItemNumInBag(tmplId);
		numText.text = "" + number;
        itemId = tmplId;
	}

	private void btnCallBack_add(){
		SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
		// Raising stops at maxNum, e.g. with 3 in the bag the amount goes 1, 2, 3 and then stays.
		if (number < maxNum)
            number += 1;
        numText.text = "" + number;
    }

    private void btnCallBack_minus()
    {
		SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
		// Lowering stops at 1, so the amount never reaches zero.
		if (number > 1)
            number -= 1;
        numText.text = "" + number;
    }

    private void btnCallBack_firstconfirm()
    {
		SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
		// An empty ID only shows an error tip; otherwise the yes/no box opens with the ID in its
		// question, and the request is sent only from its yes button.
		if (string.IsNullOrEmpty(playerField.text))
        {
            NotifyManage.Manage.notifyTips(TipsID.TIPS_ERROR, null, null);
        }
        else
        {
            boxNotify.SetActive(true);
            textNotif.text = "是否向ID " + playerField.text + " 的玩家赠送弹头";
        }

    }

    private void btnCallBack_cancel()
    {
		SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
		boxNotify.SetActive(false);
    }

    private void btnCallBack_confirm()
    {
		SoundManager.Manage.playEffect((int)SoundClip.SoundClip_Public.Button);
		try
        {
            // A non-numeric ID makes int.Parse throw; the catch below ends the method, so nothing
            // is sent and no message appears.
            playerId = int.Parse(playerField.text);
            // The payload carries the item template ID, then the target player ID, in intNums, and
            // the amount in longNum.
            CommonData cdata = new CommonData();
            cdata.intNums.Add(itemId);
            cdata.intNums.Add(playerId);
            cdata.longNum = number;
            NetTool.Net.send<CommonData>(SocketConnectTypes.Hall, MesOpcode.BAG_GAVEGIFT, cdata);
        }
        catch
        {
        }
    }

    private void UpdataPlayerDataHandler_Bag(short opconde,ShowBag bag){
		// A bag update showing fewer of the item than maxNum, e.g. 5 before and 3 after a gift,
		// lowers the cap, shows a tip and closes the window; a same or higher count does nothing.
		if (PlayerDataManager.Manage.Main.getItemNumInBag(itemId) < Convert.ToInt32(maxNum))
        {
            maxNum = PlayerDataManager.Manage.Main.getItemNumInBag(itemId);
            NotifyManage.Manage.notifyTips(TipsID.TIPS_ENOUGH_WARHEAD, null, null);
                btnCallBack_close();
        }
	}

	/// <summary>
	/// Closing also hides the confirmation box so it is not still open the next time the window
	/// appears.
	/// </summary>
	private void btnCallBack_close()
    {
		animationClose();
        boxNotify.SetActive(false);
    }
} 
