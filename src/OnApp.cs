/*
 * Handles application lifecycle events. On quit it tells the native side and the server that the
 * player left when a heartbeat connection exists, then tears down data singletons. On resume it
 * chooses an action from how long the app was paused.
 */
using UnityEngine;
using com.galvolor.plat.model.show;
using com.hawk.model;


public class OnApp : MonoBehaviour
{
    private float lastTime = 0.0f;

    private void OnApplicationQuit()
    {
        // A HeartbeatLocation of 0 means no connection, so nothing is sent.
        if (NetTool.Net.HeartbeatLocation != 0)
        {
            //断开减少玩家记录
            NativeConnect.Connect.onPlayerLeave("" + PlayerDataManager.Manage.Main.id);

            //关闭心跳
            NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.PLAYER_EXIT, false);
        }
        DataManage.Manage.destroy();
        GameClock.Clock.destroy();
        // After this, PlayerDataManager.Manage returns null.
        PlayerDataManager.Manage.destroy();
    }

    private void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            // realtimeSinceStartup is unaffected by timeScale, so the gap reflects wall-clock
            // time.
            lastTime = Time.realtimeSinceStartup;
        }
        else
        {
            float currTime = Time.realtimeSinceStartup;
            float offsetTime = currTime - lastTime;

            // 120 s or more calls redirect 4864; 3 to 120 s refreshes only a game connection;
            // under 3 s nothing happens. For example, 45 s away triggers a refresh.
            if (offsetTime >= 120.0f)
            {
                //重新打开返回 -HOME
                RedirFuncManage.Manage.callRedirFunction(4864, null);
            }
            else if (offsetTime >= 3.0f)
            {
                //刷新游戏
                if (NetTool.Net.HeartbeatLocation == SocketConnectTypes.Game)
                {
                    //重新连接SOCKET，刷新网络数据
                    NetTool.Net.clearLastSendMessageTime();
                    NetTool.Net.clearReceiveMessageList();

                    //鱼逻辑
                    if (GameData.GAME_ID == 6400)
                    {
                        FFishManage.Manage.clearFish();

                        CommonData cd = new CommonData();
                        cd.intNums.Add(GameData.ROOM_ID);
                        NetTool.Net.send<CommonData>(SocketConnectTypes.Game, MesOpcode.FISH_GET_ROOM_INFO, cd, false);
                    }
                }
            }
        }
    }

}
