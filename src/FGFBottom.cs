/*
 * Drives the player's own strip at the bottom of the table: it shows the name and money, opens the
 * mall window, and turns each child of "Buttons" into a bet toggle whose amount is 10 to the power
 * (index + 3). The chosen amount lives in _playBetNum, which toggles set through setPlayerBetNum
 * and other code reads through getPlayerBetNum. Each money update from the main player's data
 * enables only the toggles the money covers. When money falls below the chosen amount, the
 * selection moves down to the largest amount still affordable.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using com.galvolor.plat.model.show;
using System;
using DG.Tweening;

public class FGFBottom : MonoBehaviour
{
    private Text playerMoney = null;
	private FGFPBet[] bets = null;
	/// <summary>
	/// Starts at 1000, which matches the first toggle (10^3) that Awake switches on.
	/// </summary>
	private float _playBetNum = 1000;
    /// <summary>
    /// World position of the money label, captured once in Awake and returned by getPlayerPosition.
    /// </summary>
    private Vector3 playerMonePosition = Vector3.zero;
    /// <summary>
    /// Set when an update finds the previously shown money below 1000, the smallest bet. It is
    /// cleared by the first later update that shows money rising.
    /// </summary>
    private bool isReaset = false;
	void Awake ()
	{
        Text playerName = transform.FindChild("Leftname/name").GetComponent<Text>();
        playerName.text = PlayerDataManager.Manage.Main.Basic.name;

        Transform monery = transform.FindChild("Leftname/money");
        playerMonePosition = monery.position;
        playerMoney = monery.GetComponent<Text>();
        playerMoney.text = "" + PlayerDataManager.Manage.Main.Basic.gameMoney;

        Button btnMall = transform.FindChild("Leftname/btnMall").GetComponent<Button>();
        btnMall.onClick.AddListener(btnCallBcak_mall);

		Transform buttons = transform.FindChild ("Buttons");
		bets = new FGFPBet[buttons.childCount];
		for (int i = 0; i < bets.Length; i++) {
			GameObject go = buttons.GetChild(i).gameObject;
			bets [i] = go.AddComponent<FGFPBet> ();
			// Example: child 0 gets 1000, child 1 gets 10000 and child 2 gets 100000;
			// updataPlayerBasicData recomputes the same values from the index.
			bets [i].betNum = Mathf.Pow (10, i + 3);
			// The listener passes betNum on only when a toggle turns on, so switching one off
			// never changes _playBetNum.
			bets [i].addListener (setPlayerBetNum);
		}
		// If the toggle was off, switching it on fires its listener, which also sets _playBetNum
		// to 1000.
		bets [0].isOn = true;

        // Removing the handler before adding it keeps it from being subscribed twice.
        PlayerDataManager.Manage.Main.UpdataBasic -= updataPlayerBasicData;
        PlayerDataManager.Manage.Main.UpdataBasic += updataPlayerBasicData;
        // Applies the current data at once with opcode 0, so the toggles start out matching the
        // money.
        updataPlayerBasicData(0, PlayerDataManager.Manage.Main.Basic);
	}

    private void updataPlayerBasicData(short opconde, ShowBasic basic)
    {
        // Reads the old amount back from the label, so the label must hold a plain number; Awake
        // writes one before this first call.
        float fOldMey = float.Parse(playerMoney.text);
        if (fOldMey < 1000f)
        {
            isReaset = true;
        }
        playerMoney.text = "" + basic.gameMoney;
        for (int i = bets.Length - 1; i >= 0; i--)
        {
            float mn = Mathf.Pow(10, i + 3);
            bets[i].setInteractable(basic.gameMoney >= mn);

            // Example with three toggles, chosen 100000 and money 25000: i=2 turns off, i=1 turns
            // on and sets _playBetNum to 10000, and i=0 then fails the first test and turns off.
            if (basic.gameMoney < _playBetNum && basic.gameMoney >= mn)
            {
                bets[i].isOn = true;
                _playBetNum = mn;
            }
            else
            {
                bets[i].isOn = false;
            }
        }
        // After money has been below the minimum, the first rise selects the 1000 bet again.
        if (isReaset == true)
        {
            if (fOldMey < basic.gameMoney)
            {
                bets[0].isOn = true;
                _playBetNum = 1000f;
                isReaset = false;
            }
        }
    }

	private void setPlayerBetNum(float betNum)
	{
		_playBetNum = betNum;
	}

	public int getPlayerBetNum ()
	{
		return (int)_playBetNum;
	}

    public Vector3 getPlayerPosition()
    {
        return playerMonePosition;
    }

    //商城
    private void btnCallBcak_mall()
    {
        WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
        {
            wMall.showMall(4);
        }, null, true);
    }

	//下注按钮显示逻辑类
	private class FGFPBet : MonoBehaviour
	{
		public float betNum = 1000;
		private Toggle toggle = null;
		private GameObject allow = null;
		private GameObject ban = null;
		private void Awake ()
		{
			toggle = GetComponent<Toggle> ();
			allow = transform.FindChild ("allow").gameObject;
			ban = transform.FindChild ("ban").gameObject;
		}

		public bool isOn {
			get { return toggle.isOn; }
			set { toggle.isOn = value; }
		}

		public void setInteractable (bool state)
		{
			allow.SetActive (state);
			ban.SetActive (!state);
			
			toggle.interactable = state;
			toggle.enabled = state;
		}

		public void addListener (Action<float> call)
		{
            toggle.onValueChanged.AddListener((bool b) =>
            {
                if (b)
                    call(betNum);
            });
		}
	}
}
