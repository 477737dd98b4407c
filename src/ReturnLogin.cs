/*
 * Init creates a GameObject named ReturnLogin holding this component. returnLogin and gameExit
 * both call the registered return-login redirect and ignore their string, while killGame zeroes
 * both sound play states before quitting.
 */
using UnityEngine;

public class ReturnLogin : MonoBehaviour
{
    public static void Init()
    {
        GameObject mainObj = new GameObject();
        mainObj.name = "ReturnLogin";
        mainObj.AddComponent<ReturnLogin>();
    }

    public void returnLogin(string str)
    {
        RedirFuncManage.Manage.callRedirFunction((short)Opcodes.REEDIR_RETURNLOGIN, null);
    }

    public void gameExit(string str)
    {
        RedirFuncManage.Manage.callRedirFunction((short)Opcodes.REEDIR_RETURNLOGIN, null);
    }

    public void killGame(string str)
    {

        SoundManager.Manage.BGMPlayState = 0;
        SoundManager.Manage.EffectPlayState = 0;
        Application.Quit();
    }
}
