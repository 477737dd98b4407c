/*
 * Shows a countdown for the lucky bag and opens its window when clicked. Awake takes the starting
 * seconds from the mall data, or from the bag template's validTime, then subscribes to mall
 * updates and applies the current data once. An update hides the object when the bag level is 0 or
 * no time remains; otherwise it starts a single countdown, guarded by isRuntime. Any real update
 * (opcode not -1) also opens the window. remainTime is static, so every instance shares it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class FLuckBag : MonoBehaviour
{
    public static int remainTime = 0;
	void Awake () 
    {
        Button btn_bg = transform.FindChild("Bg").GetComponent<Button>();
        btn_bg.onClick.AddListener(btnCallBack_bg);
        timeText = transform.FindChild("Bg/Image/Text").GetComponent<Text>();
        if (PlayerDataManager.Manage.Main.Mall.blessBagRemain > 0)
        {
            remainTime = PlayerDataManager.Manage.Main.Mall.blessBagRemain;
        }
        else
        {
            luackBag = GoldTable.instance.getLuckBag();
            remainTime = (int)luackBag.validTime;
        }
        PlayerDataManager.Manage.Main.UpdataMall += UpdataPlayerData_mall;
        UpdataPlayerData_mall(-1, PlayerDataManager.Manage.Main.Mall);
	}

    private void btnCallBack_bg()
    {
        // If the template was never fetched, the first click only loads it, and the window opens
        // on a later click.
        if (luackBag == null)
        {
            luackBag = GoldTable.instance.getLuckBag();
        }
        else
        {
            WindowManage.Manage.createWindow<WLuckBag>(WindowID.LuckBag, (luckBag) =>
            {
                luckBag.ShowLuckBag(luackBag);
            }, null, true);
        }
    }

    private void UpdataPlayerData_mall(short opconde, com.galvolor.plat.model.show.ShowMall mall)
    {
        // The value from the mall overwrites whatever Awake set.
        remainTime = mall.blessBagRemain;
        if (mall.blessBagLv == 0 ||  mall.blessBagRemain <= 0)
        {
            gameObject.SetActive(false);
            isRuntime = false;
        }
        else
        {
            gameObject.SetActive(true);
            if (!isRuntime)
            {
                luackBag = GoldTable.instance.getLuckBag();
                StartCoroutine(writeTime());
                if (opconde != -1)
                {
                    btnCallBack_bg();
                }
            }
        }
    }

    private IEnumerator writeTime() 
    {
        isRuntime = true;
        while (remainTime > 0)
        {
            remainTime--;
            // Shows hours:minutes:seconds without zero padding, so 3725 remaining seconds displays
            // as "1:2:5".
            timeText.text = (remainTime / 3600).ToString() + ":" + (remainTime % 3600 / 60).ToString() + ":" + (remainTime % 60).ToString();
            yield return new WaitForSeconds(1);
        }
        isRuntime = false;
        gameObject.SetActive(false);
    }

    private Text timeText = null;
    private bool isRuntime = false;
    private com.galvolor.plat.model.template.TemplGoods luackBag = null;
}
