/*
 * Keeps one reachable pool of effect objects. init loads seven effect prefabs keyed 1 to 7, and
 * onObjCreate instantiates them with the right component. playEffects assigns an id, flattens the
 * points and starts the effect, which later returns itself by id.
 */
using UnityEngine;
using DG.Tweening;

public class FEffectsManage : GameObjectManage<FEffectsItem> {
    private static FEffectsManage _Manage;
    public static FEffectsManage Manage {
        get { return _Manage; }
    }

    protected override void Awake() {
        base.Awake();
        _Manage = this;
    }

    protected override void OnDestroy() {
        base.OnDestroy();
        _Manage = null;
    }

    public override bool init() {
        for (int i = 1; i < 8; i++) {
            string type = string.Format("FEffect_{0:D}", i);
            GameObject go = ResourcesManage.Manage.loadAsset<GameObject>("Fish/Effect/", "fisheffect", type);
            prefabsDis.Add(i, go);
        }
        ResourcesManage.Manage.unloadAssetBundle("fisheffect", false);
        return true;
    }

    protected override FEffectsItem onObjCreate(int typeId, int param) {
        GameObject go = prefabsDis [typeId];
        go = (GameObject)GameObject.Instantiate (go);
        FEffectsItem item = null;
        // Type 4 is the line effect, so it gets FEffectsLine, which also uses the second point.
        if (typeId == 4) {
            item = go.AddComponent<FEffectsLine> ();
        } else {
            item = go.AddComponent<FEffectsItem> ();
        }
        item.typeId = typeId;
        return item;
    }

    private int currentID = 0;
    private int GetID {
        get {
            currentID++;
            // Ids run from 1 to 9999998: after 9999998 the increment reaches the limit and wraps
            // to 1.
            if (currentID >= 9999999)
                currentID = 1;
            return currentID;
        }
    }

    public void playEffects(int typeId, Vector3 sp, Transform parent = null) {
        // The default life is 1.5 seconds.
        playEffects (typeId, parent, 1.5f, sp);
    }

    public void playEffects(int typeId, Vector3 sp, float life, Transform parent = null) {
        playEffects (typeId, parent, life, sp);
    }

    public void playEffects(int typeId, Transform parent, float life, params Vector3[] point) {
        int id = GetID;
        // Every point is flattened in place: type 7 ends at height -13 and all other types at 0.
        for (int i = 0; i < point.Length; i++) {
            if (typeId == 2 || typeId == 6) {
                point [i].y = -point [i].y - 10;
            }
            if (typeId == 7) {
                point [i].y = -13;
            } else {
                point [i].y = 0;
            }
        }
        FEffectsItem item = createObject (typeId, id, 0);
        // With no parent, the effect is attached under the manager.
        item.start (parent == null ? transform : parent, life, point);
    }
}
