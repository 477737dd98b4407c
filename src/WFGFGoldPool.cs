/*
 * Shows a jackpot result: the pool amount, a win count and up to three player entries. The window
 * then closes itself after three seconds unless it was closed earlier.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
/// <summary>
/// 炸金花奖池面板
/// </summary>
public class WFGFGoldPool : GameWindow {
    Text goldPoolText = null;
    Text winNum = null;
    FGFPlayer_Resume[] players = null;

    public override void init() {
        Button close_btn = transform.FindChild("Bg/close").GetComponent<Button>();
        close_btn.onClick.AddListener(btnCallBack_close);
        goldPoolText = transform.FindChild("Bg/GoldPool").GetComponent<Text>();
        winNum = transform.FindChild("Bg/winNum").GetComponent<Text>();
        // There are exactly three slots, found as Player0 to Player2 under Bg, and each is given a
        // new FGFPlayer_Resume.
        players = new FGFPlayer_Resume[3];
        for (int i = 0; i < players.Length; i++) {
            players[i] = transform.FindChild("Bg/Player" + i).gameObject.AddComponent<FGFPlayer_Resume>();
        }
    }

    public void showData(long poolNum, List<ShowResume> resumes , long wnum ) {
        goldPoolText.text = FGFTools.FormattingNumbers(poolNum);
        for (int i = 0; i < players.Length; i++) {
            // Slots beyond the list length receive null; for example, two resumes leave slot 2
            // with null.
            players[i].showResume(i < resumes.Count ? resumes[i] : null , 0);
        }
        winNum.text = wnum + "";
        animationShow();
        StartCoroutine(autoClose());
    }

    public void btnCallBack_close() {
        animationClose();
    }

    public IEnumerator autoClose() {
        yield return new WaitForSeconds(3);
        animationClose();
    }
}
