/*
 * Runs the slot-machine window. Opening it resets the reels and requests a result from the server.
 * The PULL reply splits the result into one digit per reel. The button, or a 10 s timer, starts
 * the reels once. When the reel named "0" stops, the shared callback switches the light animation,
 * stops the music and two seconds later claims the award and closes.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class WLaBa : GameWindow
{
    private LaBaItem[] itemArray = null;
    private GameObject btn0 = null;
    private GameObject btn1 = null;
    private Animator animator = null;
    private AudioSource music = null;
    private bool isAuto = true;//是否可以点击刹车
    private Image btnImage = null;
    /// <summary>
    /// Minimum rounds for each reel by index, so the first reel spins longest; there must be no
    /// more than four reels.
    /// </summary>
    private int[] numA = new int[] { 38, 27, 16, 5 };
    private int[] mumArray = null;

    public override void init()
    {
        Sprite[] numberSprite = new Sprite[10];
        string name = "";
        // Digit sprites 0 to 9, indexed by digit, shared by every reel.
        for (int i = 0; i < numberSprite.Length; i++)
        {
            name = string.Format("LB_NO_{0:D}", i);
            numberSprite[i] = ResourcesManage.Manage.loadAsset<Sprite>("Windows/LaBa/", "laba", name);
        }

        Transform rm = transform.FindChild("Content");
        itemArray = new LaBaItem[rm.childCount];
        // Shared by all reels, but LaBaItem calls it only from the reel named "0", so it runs once
        // per spin.
        Action action = delegate ()
        {
            animator.SetInteger("aid", 2);
            Invoke("turnFinish", 2);
            music.Stop();
        };
        for (int i = 0; i < rm.childCount; i++)
        {
            LaBaItem tmp = rm.GetChild(i).gameObject.AddComponent<LaBaItem>();
            tmp.init(numberSprite, action);
            itemArray[i] = tmp;
        }
        music = rm.GetComponent<AudioSource>();

        btn0 = transform.FindChild("Btn/0").gameObject;
        btn1 = transform.FindChild("Btn/1").gameObject;
        btnImage = btn0.GetComponent<Image>();
        Button btn = btn0.transform.GetComponent<Button>();
        btn.onClick.AddListener(btnCallBack);

        NetTool.Net.addMessageListener(MesOpcode.LABA_PULL, new MessageListener(netCallBack_PULL));

        animator = transform.FindChild("Bg/light").GetComponent<Animator>();

    }
    private void netCallBack_PULL(NetPacket packet)
    {
        com.hawk.model.CommonData currency = packet.getBody<com.hawk.model.CommonData>();
        string str = currency.intNum + "";
        string resultStr = "";
        char[] charArray = null;
        // Adds 4 − length zeros in front of shorter numbers; for example, 57 becomes "0057", which
        // gives digits 0, 0, 5 and 7.
        for (int i = 0; i < 4; i++)
        {
            if (i >= str.ToCharArray().Length)
            {
                resultStr += "0";
            }
        }

        resultStr += str;

        charArray = resultStr.ToCharArray();
        mumArray = new int[charArray.Length];

        for (int i = 0; i < charArray.Length; i++)
        {
            mumArray[i] = int.Parse(charArray[i] + "");
        }
    }
    private void turnFinish()
    {
        SoundManager.Manage.playEffect(2006);
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.LABA_GETAWARD, false);
        animationClose();
    }

    public void showLaBa()
    {
        animationShow();
        isAuto = true;
        btnShow();
        // Starts the spin automatically after 10 s; the isAuto check turns this into a no-op if
        // the player already pressed.
        Invoke("btnCallBack", 10);

        for (int i = 0; i < itemArray.Length; i++)
        {
            itemArray[i].restParameter();
        }
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.LABA_PULL, false);
    }

    private void btnCallBack()
    {
        // Needs mumArray from the PULL reply; each reel i stops on digit mumArray[i].
        if (isAuto)
        {
            animator.SetInteger("aid", 1);
            btn0.SetActive(false);
            // The button comes back after 0.5 s, but because isAuto is now false btnShow turns off
            // its raycastTarget, so it stays unclickable.
            Invoke("btnShow", 0.5f);
            for (int i = 0; i < itemArray.Length; i++)
            {
                itemArray[i].startTurn(numA[i], mumArray[i]);
            }
            if (SoundManager.Manage.SavePlayState == 1) music.Play();
            isAuto = false;
        }
    }

    private void btnShow()
    {
        btn0.SetActive(true);
        btn1.SetActive(false);
        btnImage.raycastTarget = isAuto;
    }
}
