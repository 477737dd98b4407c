/*
 * Spawns the loading prefab at startup and attaches a Loading component to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMain : MonoBehaviour
{

    void Start()
    {
        GameObject loadobj = Resources.Load<GameObject>("Loading/Loading");
        loadobj = GameObject.Instantiate(loadobj);
        loadobj.AddComponent<Loading>();
    }

}
