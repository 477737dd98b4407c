/*
 * Seven-day login reward window. init caches the frame and dark overlay of each of the seven day
 * cells. Update then redraws them every frame from loginaward, framing the cell at pastTimes and
 * darkening the cells before it. The claim button sends SEVEN_LOGIN to the hall server and hides
 * itself. The redraw shows it again only while times is above zero, and Update keeps it hidden
 * once pastTimes reaches 7.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

public class WSevenDays : GameWindow
{
    /// <summary>
    /// 奖励的外框
    /// </summary>
    GameObject[] frame = null;

    /// <summary>
    /// 已领过奖励的背景黑色
    /// </summary>
    GameObject[] black = null;

    RectTransform days = null;
    Button receive = null;

    public override void init()
    {
        //关闭
        Button close = transform.FindChild("interface/close").GetComponent<Button>();
        close.onClick.AddListener(btnCallBack_close);

        //领取
        receive = transform.FindChild("interface/reward").GetComponent<Button>();
        receive.onClick.AddListener(btnCallBack_Seven);

        //7天奖励
        days = transform.FindChild("interface/days") as RectTransform;
        // The first seven children of days are taken as the day cells, each with frame and black
        // children.
        frame = new GameObject[7];
        black = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            frame[i] = days.GetChild(i).FindChild("frame").gameObject;
            black[i] = days.GetChild(i).FindChild("black").gameObject;
            frame[i].SetActive(false);
            black[i].SetActive(false);
        }
    }

    void Update()
    {
        updataSevenLogin();

        // This check runs after the redraw, so it overrides any activation of the claim button
        // once seven days are claimed.
        if (PlayerDataManager.Manage.Main.loginaward.pastTimes >= 7)
        {
            receive.gameObject.SetActive(false);
        }
    }

    void btnCallBack_Seven()
    {
        SoundManager.Manage.playEffect(3);

        // The button is hidden at once; it comes back only if a later redraw sees times above
        // zero.
        NetTool.Net.send(SocketConnectTypes.Hall, MesOpcode.SEVEN_LOGIN);
        receive.gameObject.SetActive(false);
    }


    /// <summary>
    /// 更改显示
    /// </summary>
    void updataSevenLogin()
    {
        // When times is above zero the current day gets the claim button; otherwise the day is
        // still framed but the button is hidden. With pastTimes 2, index 2 is framed and indexes 0
        // and 1 are darkened.
        if (PlayerDataManager.Manage.Main.loginaward.times > 0)
        {
            for (int i = 0; i < 7; i++)
            {
                if (i == PlayerDataManager.Manage.Main.loginaward.pastTimes)
                {
                    frame[i].SetActive(true);
                    receive.gameObject.SetActive(true);
                }
                else
                {
                    frame[i].SetActive(false);
                    // openBlack runs for every non-current cell and repaints the same overlays
                    // each time, so the result equals a single call.
                    openBlack();
                }
            }
        }
        else
        {
            for (int i = 0; i < 7; i++)
            {
                if (i == PlayerDataManager.Manage.Main.loginaward.pastTimes)
                {
                    frame[i].SetActive(true);
                    receive.gameObject.SetActive(false);
                }
                else
                {
                    frame[i].SetActive(false);
                    openBlack();
                }
            }
        }

    }

    /// <summary>
    /// 给已经领过的图上黑色
    /// </summary>
    void openBlack()
    {
        // Overlays are only switched on here, never off.
        for (int i = 0; i < PlayerDataManager.Manage.Main.loginaward.pastTimes; i++)
        {
            black[i].SetActive(true);
        }
    }


    public void showSevenDays()
    {
        animationShow();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void btnCallBack_close()
    {
        animationClose();
    }
}
