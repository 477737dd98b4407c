/*
 * Sends short game log lines to a log server as HTTP GET requests, from a component created on
 * first access.
 */
using UnityEngine;
using System.Collections;

public class LogManage : MonoBehaviour {

    public static LogManage _manage = null;
    public static LogManage Manage {
        get {
            if (LogManage._manage == null) {
                GameObject go = new GameObject();
                go.name = "LogManage";
                LogManage._manage = go.AddComponent<LogManage>();
            }
            return LogManage._manage;
        }
    }

    /// <summary>
    /// 提交游戏日志
    /// </summary>
    /// <param name="log"></param>
    public void submitGameLog(string log, int opcode=1540) {
        // A missing PP_GAME_LOG key reads as 0, so logging is on unless the key holds a non-zero
        // value; the player id stays 0 when no main player is loaded.
        if (PlayerPrefs.GetInt("PP_GAME_LOG", 0) == 0) {

            int pid = 0;
            if (PlayerDataManager.Manage.Main != null) {
                pid = PlayerDataManager.Manage.Main.id;
            }

            StartCoroutine(startSubmitGameLog(opcode, log, pid));
        }
    }

    IEnumerator startSubmitGameLog(int opcode, string log, int pid) {
        string path = NativeConnect.Connect.LogPath;
        // The query carries the opcode, the device UUID, the log text as step, the player id and
        // the channel id; the response is only awaited and disposed, never read.
        string url = string.Format("http://{0:s}:8015/logs?opcode={1:d}&device={2:s}&step={3:s}&playerId={4:D}&channelId={5:D}", path, opcode, NativeConnect.Connect.UUID, log, pid, NativeConnect.Connect.ChannelID);
        WWW www = new WWW(url);
        yield return www;
        www.Dispose();
    }
}
