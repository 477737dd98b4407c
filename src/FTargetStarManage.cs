/*
 * Pool manager for FTargetStar markers, reachable through static Manage from Awake until
 * OnDestroy. init registers the loaded prefab under type 1, and onObjCreate instantiates it under
 * this transform. showTargetStar looks up a marker by id with getItem, creates one when that gives
 * null, then binds it to the fish.
 */
using UnityEngine;

public class FTargetStarManage : GameObjectManage<FTargetStar>
{

	private static FTargetStarManage _Manage;
	public static FTargetStarManage Manage { get { return _Manage;} }

	protected override void Awake ()
	{
		base.Awake ();
		_Manage = this;
	}
	
	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		_Manage = null;
	}

	public override bool init ()
	{
		GameObject tmpl = ResourcesManage.Manage.loadAsset<UnityEngine.GameObject> ("Fish/UI/", "fish", "TargetStar");
		prefabsDis.Add (1, tmpl);
		return true;
	}


	protected override FTargetStar onObjCreate (int typeId, int param)
	{
		GameObject tmpl = prefabsDis [typeId];
		tmpl = Instantiate<GameObject> (tmpl);
		tmpl.transform.SetParent (transform, false);
	
		FTargetStar fts = tmpl.AddComponent<FTargetStar> ();
		fts.typeId = typeId;
		return fts;
	}

	public void showTargetStar (int id, FFish fish)
	{
		FTargetStar fts = getItem (id);
		if (fts == null) {
			fts = createObject (1, id, 0);
			fts.transform.SetParent (transform, false);
		}
		fts.setFish(fish);
		
	}

}
