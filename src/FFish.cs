/*
 * A pooled fish. init caches its rotation node, per-part animations and skinned meshes, and
 * setMoveInfo builds a path tween from a road, an offset and the elapsed time. The state setter
 * switches between moving and a dying shrink whose end calls onKill, returning the fish to
 * FFishManage. While moving, onMoveUpdata applies the road's speed-control steps and tilts the
 * body toward its heading. Hit flashes, freezing and time scaling act on the shared tween and
 * materials.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Plugins.Options;


public class FFish : GameObjectItem {
    [HideInInspector]
    public int tmplId = 0;
    [HideInInspector]
    public int awardRate = 0;
    [HideInInspector]
    public float zOrder = 0;
    [HideInInspector]
    public float speed = 0;
    [HideInInspector]
    public int showBaofu = 0;
    [HideInInspector]
    public int lockPriority = 0;
    [HideInInspector]
    public bool immuneControl = false;

    private FFishState _state = FFishState.move;

    private const string SharedParamWhite = "_White";
    private const string SharedParamFrozen = "_Frozen";

    private Transform _fishRotation = null;
    private GameObject _yiwangdajin = null;
    private Animation[] _fishAnimation = null;
    private SkinnedMeshRenderer[] meshRenderer = null;
    private DG.Tweening.Tweener tween = null;
    private Transform targetStar = null;

    public void init() {
        // The first child is the rotation node; each of its children is one animated model part
        // with an optional "Mesh" child.
        _fishRotation = this.transform.GetChild(0);
        Transform gem = _fishRotation.GetChild(0).FindChild("ywdj");
        if (gem != null) {
            _yiwangdajin = gem.gameObject;
        } else {
            _yiwangdajin = null;
        }

        _fishAnimation = new Animation[_fishRotation.childCount];
        meshRenderer = new SkinnedMeshRenderer[_fishRotation.childCount];
        for (int i = 0; i < _fishRotation.childCount; i++){
            Transform fishChild = _fishRotation.GetChild(i);
            Animation childAnimation = fishChild.GetComponent<Animation>();
            _fishAnimation[i] = childAnimation;
            Transform mesh = fishChild.FindChild("Mesh");
            // A part without a "Mesh" child leaves a null renderer slot, which setSharedParam
            // skips.
            if (mesh == null) {
                continue;
            }
            SkinnedMeshRenderer mr = mesh.GetComponent<SkinnedMeshRenderer>();
            meshRenderer[i] = mr;
        }
    }

    /**
    * 锁定标签的位置
    * (针对鲸王 显示位置点位于身体相应位置)
    */
    public Vector3 getTargetStarPoint() {
        // Only type 41 uses a cached bone deep in its skeleton as the lock marker point; other
        // types use their root position.
        if (typeId != 41) {
            return transform.position;
        } else {
            if (targetStar == null) {
                targetStar = transform.FindChild ("Rotat/FBX/ROOT/Bone001/Bone002/Bone003/Bone004/Bone005/Bone006/Bone007/Bone008");
            }
            return targetStar.position;
        }
    }


    private Transform fishRotation {
        get { return _fishRotation; }
    }

    private Animation[] fishAnimation {
        get { return _fishAnimation; }
    }

    private static Vector3 DeadScale = new Vector3(0.5f, 0.5f, 0.5f);
    public FFishState state { 
        get {
            return _state;
        }
        set {
            _state = value;
            switch (_state) {
                case FFishState.move:
                    transform.localScale = Vector3.one;
                    setSharedParam(false, SharedParamWhite, SharedParamFrozen);
                    setAnimation("move");
                    break;
                case FFishState.die:
                    // Dying pauses the path and clears the frozen tint. The 1.5 second shrink to
                    // half size ends in onKill, and if starting it throws, onKill runs at once so
                    // the fish is still released.
                    tween.Pause();
                    setSharedParam(false, SharedParamFrozen);
                    try {
                        transform.DOScale(DeadScale, 1.5f).OnKill(onKill);
                    } catch {
                        onKill();
                    }
                    
                    // Types 52 to 57 keep their current animation instead of playing "dead".
                    if (typeId < 52 || typeId > 57) {
                        setAnimation("dead");
                    }
                    break;
            }
        }
    }

    private void setAnimation(string aName) {
        if (gameObject.activeSelf == false)
            return;
        for (int i = 0; i < fishAnimation.Length; i++) {
            fishAnimation[i].Play(aName);
        }
    }

    private void playOrStopAnimation(bool tof) {
        if (gameObject.activeSelf == false)
            return;
        for (int i = 0; i < fishAnimation.Length; i++) {
            if (tof) {
                fishAnimation[i].Play();
            } else {
                fishAnimation[i].Stop();
            }
        }
    }

    /**
     * 只针对move动画速度进行调节
     */
    public void setMovePlaySpeed(int speed) {
        // Input is a percentage: 50 gives half speed, and only on the "move" clip.
        float s = speed / 100F;
        for (int i = 0; i < fishAnimation.Length; i++) {
            fishAnimation[i]["move"].speed = s;
        }
    }

    private void setSharedParam(bool tof, params string[] paramName) {
        for (int i = 0; i < meshRenderer.Length; i++) {
            if (meshRenderer[i] == null)
                continue;
            for (int j = 0; j < meshRenderer[i].materials.Length; j++) {
                Material mh = meshRenderer[i].sharedMaterials[j];
                for (int k = 0; k < paramName.Length; k++) {
                    mh.SetFloat(paramName[k], tof ? 1 : 0);
                }
            }
        }
    }

    public void beHit() {
        StartCoroutine(hitEffect());
    }

    IEnumerator hitEffect () {

        setSharedParam(true, SharedParamWhite);
        // The white flash lasts 0.1 seconds in arena type 10 and 0.03 seconds elsewhere.
        float timer = FishWorld.CurrentArena.type == 10 ? 0.1f : 0.03f;
        yield return new WaitForSeconds(timer);
        setSharedParam(false, SharedParamWhite);
    }

    public void isYWDJ(bool yon) {
        if (_yiwangdajin != null) {
            _yiwangdajin.SetActive(yon);
        }
    }

    private bool isFrozen = false;

    public void frozen(bool tof) {
        setSharedParam(tof, SharedParamFrozen);
        playOrStopAnimation(!tof);
        isFrozen = tof;

        // Each call steps the speed-control index back one, floored at zero. That entry's
        // threshold is already passed, so once unfrozen, the next onMoveUpdata re-applies its time
        // scale.
        speedControlProgress--;
        if (speedControlProgress < 0)
            speedControlProgress = 0;
    }

    public void setTimeScale(float scale) {
        // Scale is a percentage (150 gives 1.5, and negatives become 0); it is ignored with no
        // tween or while dying.
        if (tween != null && state != FFishState.die) {
            float ts = scale / 100F;
            if (ts < 0)
                ts = 0;
            tween.timeScale = ts;
        }
    }

    public void killTween() {
        transform.DOKill(false);
    }

    public void setScale(int scale) {
        // Type 40's scale is left as set by its own entry growth in setMoveInfo.
        if (typeId != 40) {
            fishRotation.localScale = Vector3.one * (scale * 1F / 100F);
        }
    }

    private FRoad road;
    private int speedControlProgress = 0;

    public void setMoveInfo(FRoad road, Vector3 deviation, long runTime, long birthTime) {
        // Duration is road distance over speed, and runTime is milliseconds already travelled. For
        // example, distance 100 at speed 10 gives a 10 second path, and runTime 4500 starts it 4.5
        // seconds in.
        float time = road.distance / speed;
        float rt = runTime / 1000F;

        this.road = road;
        speedControlProgress = 0;

        Vector3[] ps = new Vector3[road.roadPoint.Length];
        for (int i = 0; i < ps.Length; i++) {
            ps[i] = road.roadPoint[i] + deviation;
            // Points take the road's offset and are mirrored on X when the world is flipped; all
            // of them sit at the fish's zOrder height.
            if (FishWorld.IsFlip)
                ps[i].x = -ps[i].x;
            ps[i].y = zOrder;
        }
        transform.localPosition = ps[0];

        if (typeId != 41) {
            // Any previous path tween is killed first, so a reused fish never runs two paths.
            if (tween != null)
                tween.Kill(false);
            tween = null;
            // Types 52 to 57 follow the path without turning to face it; other types look ahead
            // along it.
            if (typeId >= 52 && typeId <= 57) {
                tween = transform.DOLocalPath(ps, time, PathType.CatmullRom, PathMode.Full3D, 10)
                    .SetEase(Ease.Linear);
            } else {
                tween = transform.DOLocalPath(ps, time, PathType.CatmullRom, PathMode.Full3D, 10)
                    .SetEase(Ease.Linear)
                    .SetLookAt(0.01f);
            }
                
            if (road.loop != 0) {
                tween.SetLoops(road.loop);
            }

            // Type 40 and types 52 to 57 get a fixed facing from the flip setting; only the rest
            // get the per-frame tilt from onMoveUpdata.
            if (typeId == 40) {
                fishRotation.localEulerAngles = new Vector3(0, FishWorld.IsFlip ? 0 : 180, 0);
            } else if (typeId >= 52 && typeId <= 57) {
                fishRotation.localEulerAngles = new Vector3(0, FishWorld.IsFlip ? 180 : 0, 0);
            } else {
                tween.OnUpdate(onMoveUpdata);
            }
                
            tween.OnKill(onKill);
            tween.timeScale = 1;

            // A runTime past the duration is capped 0.01 seconds short of the end, so runTime
            // 12000 on a 10 second path lands at 9.99.
            tween.Goto(rt < time ? rt : time - 0.01f, false);
            tween.Play();

            // A type 40 fish entering fresh starts at 0.2 scale and moves five times faster while
            // it grows to full size over 2 seconds. It stays flagged immuneControl until the
            // growth ends.
            if (typeId == 40 && runTime <= 0) {
                fishRotation.localScale = Vector3.one * 0.2F;
                immuneControl = true;
                tween.timeScale = 5;
                fishRotation.DOScale(Vector3.one, 2).OnKill(() => {
                    immuneControl = false;
                    tween.timeScale = 1;
                });
            }
        } else {
            // Type 41 only slides along X to the second road point over 5 seconds, facing
            // according to which side it starts on. Its tween has no onKill hook.
            if (transform.localPosition.x >= 0) {
                fishRotation.localEulerAngles = new Vector3(180, 0, 0);
            } else {
                fishRotation.localEulerAngles = new Vector3(0, 180, 0);
            }
            tween = transform.DOLocalMoveX(ps[1].x, 5);
        }

        state = FFishState.move;
    }

    private void onKill() {
        if (FFishManage.Manage != null) {
            FFishManage.Manage.destroyObject(id);
        }
    }

    private void onMoveUpdata() {
        // Each speedControl row holds a path-fraction threshold and a time scale. When progress
        // reaches the current row's threshold, that scale is applied and the index advances, at
        // most one row per update; this is skipped while frozen.
        float ep = tween.ElapsedDirectionalPercentage();
        if (!isFrozen && road.speedControl != null) {
            if (speedControlProgress < road.speedControl.GetLength(0)) {
                if (ep >= road.speedControl[speedControlProgress, 0]) {
                    if (tween != null) {
                        tween.timeScale = road.speedControl[speedControlProgress, 1];
                        speedControlProgress++;
                    }
                }
            }
        }

        // The body tilts 30 degrees on Z toward the point 1 percent further along the path,
        // mirrored when flipped; with no change in X it keeps a positive tilt.
        Vector3 next = tween.PathGetPoint(ep + 0.01f);
        int tof = 1;
        if (next.x > transform.localPosition.x) {
            tof = 1;
        } else if (next.x < transform.localPosition.x){
            tof = -1;
        }
        if (FishWorld.IsFlip)
            tof = -tof;
        Vector3 rota = fishRotation.localEulerAngles;
        rota.z = 30 * tof;
        fishRotation.localEulerAngles = rota;
    }
}
