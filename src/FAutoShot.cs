/*
 * Toggle button for the local player's cannon auto-fire. Each click plays a sound and may switch
 * the cannon's autoAttack flag. It then shows the first child when the flag is on and the second
 * child when it is off.
 */
using com.galvolor.plat.model.enums;
using com.hawk.model;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FAutoShot : MonoBehaviour
{
    private GameObject open = null;
    private GameObject close = null;

    void Start()
    {
        Button btn = this.GetComponent<Button>();
        btn.onClick.AddListener(onClick);
        open = transform.GetChild(0).gameObject;
        close = transform.GetChild(1).gameObject;
    }

    void Update()
    {

    }

    private void onClick()
    {
        SoundManager.Manage.playEffect(3);

        FCannon cannon = FUIManage.Manage.getCannonById(PlayerDataManager.Manage.Main.id);

        if (cannon.autoAttack)
        {
            // Auto-fire stays on while the cannon has the Locked attribute, so the click then only
            // refreshes the icons.
            if (!cannon.attrib.getAttribBool(AttribType.Locked))
            {
                cannon.autoAttack = false;
            }
        }
        else
        {
            if (PlayerDataManager.Manage.Main.Fish.isCanAutoShot)
            {
                cannon.autoAttack = true;
            }
            else
            {
                // Players without auto-shot permission get the month card window instead, and the
                // flag stays false.
                WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, delegate (WMonthCard wMonthCard)
                {
                    wMonthCard.showMonthCard();
                }, null, true);
            }
        }


        open.SetActive(cannon.autoAttack);
        close.SetActive(!cannon.autoAttack);        

    }
}
