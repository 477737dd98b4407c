/*
 * Runs the arena-entry button and its timed hint banners. A click opens the arena window, and
 * fish-data pushes refresh the static counters and may start a hint. updataImage fetches each
 * banner image once, and a banner shows only after its sprite exists. Update counts down two
 * 300-second timers in turn: a banner shows when the first timer starts and again when it ends,
 * and when the second timer runs out the cycle restarts. Each getPrompt call shows a banner for 10
 * seconds.
 */
using UnityEngine;
using System.Collections;
using com.galvolor.plat.model.show;

public class FSports : MonoBehaviour {

	private GameObject allPrompt = null;
	private GameObject bigPrompt = null;
	/// <summary>
	/// One-shot flags, so each unlock hint in setUnlockPrompt starts at most once per instance.
	/// </summary>
	private bool isPop70 = true;
	private bool isPop300 = true;
	private bool isStart = true;
	/// <summary>
	/// Counts read from arenaTimes ids 1004 and 1005; being static, they keep their last values
	/// across instances.
	/// </summary>
	public static int numPopUp70 = 0;
	public static int numPopUp300 = 0;

	private bool isThree01 = false;
	private bool isThree02 = false;
	/// <summary>
	/// True until the opening banner of the current cycle has been started.
	/// </summary>
	private bool isKai = true;
	/// <summary>
	/// Seconds left on the two cycle timers, both reset to 300 when a cycle restarts.
	/// </summary>
	private float num01 = 0;
	private float num02 = 0;
	private bool isBig = false;
	private bool isAll = false;

	private UnityEngine.UI.Image tu1 = null;
	private UnityEngine.UI.Image tu2 = null;
	
	void Awake () {
		num01 = 300;
		num02 = 300;

		allPrompt = transform.FindChild ("allPrompt").gameObject;
		bigPrompt = transform.FindChild ("bigPrompt").gameObject;

		tu1 = allPrompt.transform.FindChild ("tu").GetComponent<UnityEngine.UI.Image>();
	    tu2 = bigPrompt.transform.FindChild ("tu").GetComponent<UnityEngine.UI.Image>();

		UnityEngine.UI.Button btn = GetComponent<UnityEngine.UI.Button> ();
		btn.onClick.AddListener (btnCallBack_goToRace);

		PlayerDataManager.Manage.Main.UpdataFish += UpdataPlayerDataHandler_Fish;
		UpdataPlayerDataHandler_Fish (0, PlayerDataManager.Manage.Main.Fish);

	}

	private void Start () {
		StartCoroutine (updataImage ());
	}

	void btnCallBack_goToRace () {
		WindowManage.Manage.createWindow<WArena> (WindowID.Arena, (wArena) => {
			wArena.show(null);
		});
	}

	void UpdataPlayerDataHandler_Fish (short opconde, ShowFish fish) {
		for (int i = 0; i < fish.arenaTimes.Count; i++) {
			if(fish.arenaTimes[i].id == 1004){
				numPopUp300 = (int)fish.arenaTimes[i].num;
			} else if(fish.arenaTimes[i].id == 1005){
				numPopUp70 = (int)fish.arenaTimes[i].num;
			}
		}
		// rateMaxId decides which hint, if any, starts.
		setUnlockPrompt (fish.rateMaxId);
	}

	private IEnumerator updataImage() {
		yield return new WaitForSeconds (0.1f);
		string tuPath1 = string.Format ("http://{0:s}YQPrompt{1:s}.png", ChannelConfig.Manage.getConfig ("ResPath"), ChannelConfig.Manage.getConfig ("YQPrompt"));
		string tuPath2 = string.Format ("http://{0:s}YDPrompt{1:s}.png", ChannelConfig.Manage.getConfig ("ResPath"), ChannelConfig.Manage.getConfig ("YDPrompt"));
		if(tu1.sprite == null) {				
			yield return FileCacheManage.Manage.loadFile (tuPath1, 1, (www)=>{
				Texture2D texture = www.texture;
				Sprite sp = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				tu1.sprite = sp;
			});
		}
		if(tu2.sprite == null) {				
			yield return FileCacheManage.Manage.loadFile (tuPath2, 1, (www)=>{
				Texture2D texture = www.texture;
				Sprite sp = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				tu2.sprite = sp;
			});
		}
	}

	//nextId == 20(60m) || nextId == 21(70m) || nextId == 22(200m) || nextId == 23(300m)
	private void setUnlockPrompt (int nextId) {
		// nextId 20 shows the allPrompt banner once; 23 or more starts the repeating cycle once,
		// in the mode getPromptNum picks.
		if (nextId == 20) {
			if (isPop70) {
				isPop70 = false;
				StartCoroutine(getPrompt(true));
			}
		} else if (nextId >= 23) {
			if (isPop300) {
				isPop300 = false;
				getPromptNum(numPopUp70, numPopUp300);
			}
		}
	}
	private void getPromptNum (int num70, int num300) {
		// Both counters at 0 or less give mode 1, only num70 positive gives 3, only num300
		// positive gives 2; when both are positive no cycle starts.
		if (num70 <= 0 && num300 <= 0) {
			popUpPrompt (1, true);
		} else if (num70 > 0 && num300 <= 0) {
			popUpPrompt (3, true);
		} else if (num300 > 0 && num70 <= 0) {
			popUpPrompt (2, true);
		}
	}

	/// <summary>
	/// isBig picks the opening banner and isAll the closing one, where true shows allPrompt and
	/// false bigPrompt; isGo is not used.
	/// </summary>
	private void popUpPrompt (int num, bool isGo) {
		switch (num) {
		case 1:
			isThree01 = true;
			isBig = false;
			isAll = true;
			break;
		case 2:
			isThree01 = true;
			isBig = true;
			isAll = true;
			break;
		case 3:
			isThree01 = true;
			isBig = false;
			isAll = false;
			break;
		}
	}

	private void Update() {
		if (isThree01) {
			if (isKai) {
				isKai = false;
				if (isBig) {
					StartCoroutine(getPrompt(true));
				} else {
					StartCoroutine(getPrompt(false));
				}
			}

			num01 -= Time.deltaTime;
			// Formatting with "0" rounds, so the first timer ends once num01 is within half a
			// second of zero.
			int numTime01 = int.Parse(num01.ToString("0"));
			if (numTime01 == 0) {
				isThree01 = false;
				if (isAll) {
					StartCoroutine(getPrompt(true));
				} else {
					StartCoroutine(getPrompt(false));
				}
				isThree02 = true;
			}
		}
		if (isThree02) {
			num02 -= Time.deltaTime;
			int numTime02 = int.Parse(num02.ToString("0"));
			if (numTime02 == 0) {
				isThree02 = false;
				isThree01 = true;
				num01 = 300;
				num02 = 300;
				isKai = true;
			}
		}

	}

	/// <summary>
	/// isStart is shared, so only the first banner shown by this instance waits 5 s. Both banners
	/// are hidden after 10 s, whichever was shown.
	/// </summary>
	private IEnumerator getPrompt (bool isFirst) {
		if (isStart) {
			isStart = false;
			yield return new WaitForSeconds(5f);
		}
		if (isFirst) {
			if (tu1.sprite != null) allPrompt.SetActive(true);
		} else {
			if (tu2.sprite != null) bigPrompt.SetActive(true);
		}
		
		yield return new WaitForSeconds(10f);
		allPrompt.SetActive(false);
		bigPrompt.SetActive(false);
	}

}
