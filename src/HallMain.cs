/*
 * Boots the hall scene. Awake starts a coroutine that loads the listed asset bundles, and once the
 * loader reports none remaining, overLoad builds the canvas content and the login and hall objects
 * and shows one of them. The static login and hall references let setShowState, isShowingLogin and
 * showHall switch views from outside, so those static methods depend on overLoad having run.
 */
using UnityEngine;
using System.Collections;
using NetTool;
using System.Collections.Generic;
using com.hawk.model;
using LitJson;

public class HallMain : MonoBehaviour
{
	private static Login login = null;
	private static Hall hall = null;
	public static bool NeedShowLogin = true;

    void Awake ()
	{
		StartCoroutine (init ());
	}

	void Start ()
	{
		// Input stays disabled until Loading reports completion through overLoadCallBack.
		GameObject temp = GameObject.Find ("EventSystem");
		temp.SetActive (false);
		Loading.overLoadCallBack = delegate() {
			temp.SetActive (true);
		};
	}

	/// <summary>
	/// 时时更新的初始化
	/// </summary>
	private IEnumerator init ()
	{
		ReturnLogin.Init ();
		Queue<string> queue = new Queue<string> ();
		queue.Enqueue ("data");
		queue.Enqueue ("gamefont");
		queue.Enqueue ("publicsound");
		queue.Enqueue ("dropitem");
		queue.Enqueue ("icon");
		queue.Enqueue ("itemres");
		queue.Enqueue ("notify");
		queue.Enqueue ("paymanage");
		queue.Enqueue ("publicimage");
		queue.Enqueue ("hall");
		queue.Enqueue ("login");

		// The held names cover most of the queued bundles; hall, login and gamefont are loaded but
		// not listed here.
		ResourcesManage.Manage.addHoldAssetBundName (new string[]{"data", "publicsound", "dropitem", "icon", "itemres", "notify", "paymanage", "publicimage"});
		yield return new WaitForEndOfFrame ();
		Loading.toProgress (0.999f);
		// The callback receives the remaining bundle count, and overLoad starts once it drops to
		// zero or below.
		ResourcesManage.Manage.loadQueue (queue, delegate(int remain) {
			if (remain <= 0) {
				StartCoroutine (overLoad ());
			}
		});
	}

	/// <summary>
	/// 加载完成后的进一步初始化
	/// </summary>
	private IEnumerator overLoad ()
	{
		// The table data is initialised before the data bundle is unloaded.
		yield return DataManage.Manage.initForeverTable ();

		ResourcesManage.Manage.unloadAssetBundle ("data", false);
		gameObject.AddComponent<OnApp> ();

		GameObject main = GameObject.Find ("MainCanvas");
		main.AddComponent <AdaptableScreen> ();
        GameObject obj = Instantiate (Resources.Load <GameObject> ("MainBG/Bg")) as GameObject;
		obj.transform.SetParent (main.transform, false);
		Transform content = Tools.creatUIFullSeneObj ("content", main.transform).transform;
		// This full-screen content object is handed to WindowManage and also parents the hall
		// prefab below.
		WindowManage.GameMainCanvas = content;

		GameObject txtObj = new GameObject ();
		txtObj.name = "AllDropItem";
		txtObj.transform.localPosition = new Vector3 (0, 37, 0);
		txtObj.AddComponent<DropItemManage> ();


		obj = ResourcesManage.Manage.loadAsset <GameObject> ("Login/", "login", "LoginPrefab");
		obj = Instantiate (obj) as GameObject;
		obj.transform.SetParent (main.transform, false);
		login = obj.AddComponent<Login> ();

		obj = ResourcesManage.Manage.loadAsset <GameObject> ("Hall/", "hall", "HallMain");
		obj = Instantiate (obj) as GameObject;
		obj.transform.SetParent (content, false);
		hall = obj.AddComponent <Hall> ();
		
		NotifyManage.Manage.setAfficheParent (null);
		HeadImageManage.Manage.init ();
		//首先显示登录界面
		setShowState (!NeedShowLogin);
		// After setShowState has chosen the view (login with its start call when NeedShowLogin is
		// true, otherwise the hall with init), progress is set to 1.
		Loading.toProgress (1);
		yield return true;
    }

	private void OnDestroy ()
	{
		// Clearing the statics makes isShowingLogin return false once this object is destroyed.
		login = null;
		hall = null;
	}

	/// <summary>
	/// 设置显示状态
	/// </summary>
	/// <param name="isShow">true显示大厅,false显示登录</param>
	private static void setShowState (bool isShow)
	{
		hall.gameObject.SetActive (isShow);
		login.gameObject.SetActive (!isShow);
		if (isShow) {
			hall.init ();
			Loading.toProgress (1);
		} else {
			login.start ();
		}
	}

	/// <summary>
	/// 当前是否显示着登录界面
	/// <returns><c>true</c>, if showing login was ised, <c>false</c> otherwise.</returns>
	/// </summary>
	public static bool isShowingLogin ()
	{
		if (login != null) {
			return login.gameObject.activeSelf;
		}
		return false;
	}

	/// <summary>
	/// 回到大厅
	/// </summary>
	public static void showHall ()
	{
		// Clearing NeedShowLogin means a later run of overLoad opens the hall directly instead of
		// the login screen.
		NeedShowLogin = false;
		setShowState (true);
	}
}
