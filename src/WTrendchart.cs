/*
 * Window showing win/loss trends in four rows. init attaches a TrendchartRecord to every child
 * under each RecordItemN/Records. The FGF_RECORD reply supplies one digit string per row, and each
 * digit sets one record blank, fail or win. showRechargeRebat opens the window and requests the
 * records.
 */
using com.hawk.model;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WTrendchart : GameWindow
{
    private Button closeBtn = null;

    private class TrendchartRecord : MonoBehaviour
    {
        private GameObject fail = null;
        private GameObject win = null;

        void Awake()
        {
            fail = transform.FindChild("fail").gameObject;
            win = transform.FindChild("win").gameObject;
        }

        /// <summary>
        /// 0 hides both images, 1 shows fail and 2 shows win; any other value leaves the images as
        /// they are.
        /// </summary>
        public void setShow(int state)
        {
            if (state == 0)
            {
                fail.SetActive(false);
                win.SetActive(false);
            }
            else if (state == 1)
            {
                fail.SetActive(true);
                win.SetActive(false);
            }
            else if (state == 2)
            {
                fail.SetActive(false);
                win.SetActive(true);
            }
        }
    }

    private List<TrendchartRecord>[] tcRecords;
    public override void init() 
    {
        closeBtn = transform.FindChild("Bg/close").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);
        tcRecords = new List<TrendchartRecord>[4];
        Transform rBG = transform.FindChild("Bg/Record");
        for (int j = 0; j < tcRecords.Length; j++)
        {
            // Yields RecordItem1 through RecordItem4 from j + 1.
            Transform content = rBG.FindChild(string.Format("RecordItem{0:D}/Records", j + 1));
            tcRecords[j] = new List<TrendchartRecord>();
            for (int i = 0; i < content.childCount; i++)
            {
                GameObject recordGo = content.GetChild(i).gameObject;
                TrendchartRecord go = recordGo.AddComponent<TrendchartRecord>();
                tcRecords[j].Add(go);
            }
        }
        NetTool.Net.addMessageListener(MesOpcode.FGF_RECORD, netCallBack_Record);
    }

    public void btnCallBack_close()
    {
        animationClose();
    }
    public void showRechargeRebat()
    {
        animationShow();
        NetTool.Net.send(SocketConnectTypes.Game, MesOpcode.FGF_RECORD, false);
    }
    private void netCallBack_Record(NetPacket packet)
    {
        CommonData cData = packet.getBody<CommonData>();
        for (int j = 0; j < tcRecords.Length; j++)
        { 
            char[] records = cData.strs[j].ToCharArray();
            // Strings align from the right, so the last character fills the last slot. A shorter
            // string leaves the leading slots unchanged, and a longer one drops its first
            // characters. Example: "12" with 5 slots sets slot 3 to fail and slot 4 to win.
            for (int a = tcRecords[j].Count - 1, i = records.Length - 1; a >= 0; a--, i--)
            {
                if (i < 0)
                {
                    break;
                }
                tcRecords[j][a].setShow(int.Parse(records[i].ToString()));
            }
        }
    }
}
