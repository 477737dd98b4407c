/*
 * Shows a number in its label and closes itself three seconds later; calls while the window is
 * already active are ignored, so the pending close isn't restarted.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WBaoFu : GameWindow {

    private Text numtext = null;    

    public override void init()
    {
        numtext = (base.transform.FindChild("kuang/Text")).GetComponent<Text>();
    }

    public void showBaoFu(long num)
    {
        if (base.gameObject.activeSelf) return;
        numtext.text = num + "";
        toTopShow();        
        base.StartCoroutine(delayedClose());
    }

    IEnumerator delayedClose()
    {
        yield return new WaitForSeconds(3.0f);
        colse();
    }
}
