/*
 * Holds one betting area of the table: total and own bet labels, a "not bet yet" hint, a row of
 * cards, a win-type display and a win/lose text. Awake builds the card, win-type and text
 * components from its children and then clears everything through resetDesktop. Game code then
 * sets amounts, reveals cards and shows results, and a click reports desktopId to the registered
 * listener.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 桌面类
/// </summary>
public class FGFDesktop : MonoBehaviour
{
	//桌面Id
	public int desktopId = 0;

	//下注区域总下注数
	private Text totalBet = null;

	//提示 (你还没下注)
	private GameObject hit = null;

	//下注数
	private Text myNum = null;

	//牌
	private FGFPoker[] pokers = null;

	//牌类型
	private FGFDWinType pokerWinType = null;

	//文字
	private FGFDRewardText rewardText = null;

	//区域总下注额
	private long totalBetNum = 0;
	//玩家自己下注额
	private long myBetNum = 0;
	

	private void Awake ()
	{
		
		totalBet = transform.FindChild ("TotalBet").GetComponent<Text> ();
		hit = transform.FindChild ("Hit").gameObject;

		myNum = transform.FindChild ("MyNum").GetComponent<Text> ();

		Transform pai = transform.FindChild ("Pai");
		// One FGFPoker is added for each child of "Pai", so the number of cards follows the scene
		// layout.
		pokers = new FGFPoker[pai.childCount];
		for (int i = 0; i < pokers.Length; i++) {
			 Transform child = pai.GetChild (i);
			pokers [i] = child.gameObject.AddComponent<FGFPoker> ();
		}

		GameObject winType = transform.FindChild ("WinType").gameObject;
		pokerWinType = winType.AddComponent<FGFDWinType> ();

		GameObject fgfwt = transform.FindChild ("RewardText").gameObject;
		rewardText = fgfwt.AddComponent<FGFDRewardText> ();

		resetDesktop ();
	}

	//桌面重置
	public void resetDesktop ()
	{
		totalBetNum = 0;
		totalBet.text = "0";

		hit.SetActive (true);

		myBetNum = 0;
		myNum.text = "0";
		myNum.enabled = false;

		for (int i = 0; i < pokers.Length; ++i) {
			// A negative type hides both images of each card.
			pokers [i].setShow (-1, -1);
		}
		pokerWinType.setShow (-1, 0);
		rewardText.setShow (-1, 0);
	}

	//添加按钮点击监听
	public void addButtonListener (UnityEngine.Events.UnityAction<int> call)
	{
		Button btn = GetComponent<Button> ();
		// The lambda reads desktopId at click time, so a change made after registration is what
		// gets reported.
		btn.onClick.AddListener (() => call (desktopId));
	}

	//获取桌面位置
	public Vector3 getDesktopPosition ()
	{
		return transform.position;
	}


	//设置自己下注数
	public void setMyBetNum (long total)
	{
		myBetNum = total;
		// Zero or a negative amount shows the hint and hides the number instead.
		if (myBetNum > 0) {
			hit.SetActive (false);
			myNum.text = FGFTools.Conversion_GoldNumToString (myBetNum);
			myNum.enabled = true;
		} else {
			hit.SetActive (true);
			myNum.enabled = false;
		}
	}

	public long getMyBetNum ()
	{
		return myBetNum;
	}

	//设置桌面的总下注数
	public void setTotalBetNum (long mn)
	{
		totalBetNum = mn;
		totalBet.text = FGFTools.Conversion_GoldNumToString_Char (totalBetNum);
	}

	public long getTotalBetNum ()
	{
		return totalBetNum;
	}

	//获取牌的位置
	public Vector3 getPokerPosition (int index)
	{
		return pokers [index].transform.position;
	}

	//展示牌
	public void showPoker (int index, int num)
	{
		pokers [index].setShow (num);
	}

	//展示牌型
	public void showPokerType (int type, int id)
	{
		pokerWinType.setShow (type, id);
	}

	//文字
	public void showRewardText (int type)
	{
		// Passes the own bet, so the text shows plus or minus that amount, or the no-bet message
		// when it is zero.
		rewardText.setShow (type, myBetNum);
	}


	//中间显示输赢类
	private class FGFDRewardText : MonoBehaviour
	{
		private Text winText = null;
		private Text failText = null;
		private void Awake ()
		{
			winText = transform.FindChild ("WinText").GetComponent<Text> ();
			failText = transform.FindChild ("FailText").GetComponent<Text> ();
		}

		public void setShow (int type, long winNum)
		{
			// A type of 0 or below hides the text; 1 shows a win and any other positive type shows
			// a loss.
			if (type <= 0) {
				gameObject.SetActive (false);
				return;
			}

			// Example: type 2 with winNum 5000 sets failText to "-5000" and hides winText.
			if (winNum > 0) {

				if (type == 1) {
					winText.text = "+" + winNum;
					winText.enabled = true;
					failText.enabled = false;
				} else {
					failText.text = "-" + winNum;
					winText.enabled = false;
					failText.enabled = true;
				}

			} else {
				failText.text = "没有下注";
                winText.enabled = false;
                failText.enabled = true;
			}
			gameObject.SetActive (true);
		}
	}
}
