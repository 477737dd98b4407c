/*
 * Declares callback delegate types that take nothing, or a single bool, float, GameObject, int,
 * Unity object or string.
 */
using UnityEngine;

namespace CallBack
{
    public delegate void CallBack_Bool(bool tof);
    public delegate void CallBack_Float(float i);
    public delegate void CallBack_GObj(GameObject gob);
    public delegate void CallBack_Int(int i);
    public delegate void CallBack_Obj(UnityEngine.Object ob);
    public delegate void CallBack_String(string s);
    public delegate void CallBack_Void();
}
