/*
 * One barrel of a cannon: it turns toward points or a locked fish, launches shells through
 * FShellManage and plays a short recoil. Shell types below 3 spawn a shell per shot, while higher
 * types keep one held shell that is re-aimed and re-fired. Setting lockTarget ties the barrel to
 * that fish's death event, shell steering and the target marker, and for the player's own cannon
 * it sends a lock message to the server. When the target dies or goes inactive, a new one is
 * chosen; child transforms are looked up by name once and cached.
 */
using UnityEngine;
using DG.Tweening;
using com.galvolor.plat.model.show;
using com.galvolor.plat.model.enums;

public class FGunBarrel : MonoBehaviour {
    public int barrelId {
        get { return _barrelId; }
    }

    private Transform launchPoint {
        get {
            if (_launchPoint == null) {
                _launchPoint = this.transform.FindChild("launchShell");
            }

            return _launchPoint;
        }
    }

    private Transform _launchPoint = null;

    private Transform cannonEff {
        get {
            if (_cannonEff == null) {
                _cannonEff = this.transform.FindChild("cannonEff");
            }

            return _cannonEff;
        }
    }

    private Transform _cannonEff = null;

    private Transform fissionEff {
        get {
            if (_fissionEff == null) {
                _fissionEff = this.transform.FindChild("fissionEff");
            }

            return _fissionEff;
        }
    }

    private Transform _fissionEff = null;

    private GameObject doubleEff {
        get {
            if (_doubleEff == null) {
                _doubleEff = this.transform.FindChild("doubleEff").gameObject;
            }

            return _doubleEff;
        }
    }

    private GameObject _doubleEff = null;
    private FCannon cannon = null;
    private int _barrelId = 0;
    public FShell holdShell {
        get { return _holdShell; }
    }
    private FShell _holdShell = null;
    private FFish _lockTarget = null;

    public void setGunBarrel(FCannon cannon, int barrelId) {
        this.cannon = cannon;
        _barrelId = barrelId;
    }

    private int _weaponId = 0;
    public void setGunBarrelImage(int weaponId) {
        cannonEff.gameObject.SetActive(true);
        // The effect node is shown on every call, but its model is only rebuilt when the weapon
        // changes.
        if (_weaponId == weaponId)
            return;
        _weaponId = weaponId;
        for (int i = 0; i < cannonEff.childCount; i++) {
            // Old model children are destroyed, then the new prefab loads and is attached under
            // the effect node in local space.
            GameObject.Destroy(cannonEff.GetChild(i).gameObject);
        }

        var bundleName = string.Format("Cannon_{0:D}", weaponId);
        ResourcesManage.Manage.loadAsset<GameObject>("Cannon_Effect/", string.Format("cannone_{0:D}", weaponId), bundleName, (go) => {
            go = GameObject.Instantiate(go) as GameObject;
            go.transform.SetParent(cannonEff, false);
        });
    }

    public void setFissionEff(bool isShow) {
        // The fission effect replaces the normal cannon effect rather than adding to it.
        cannonEff.gameObject.SetActive(!isShow);
        fissionEff.gameObject.SetActive(isShow);
    }

    public void setDoubleEff(bool isShow) {
        doubleEff.SetActive(isShow);
    }

    public void isShowGunBarrel(bool soh) {
        gameObject.SetActive(soh);
        if (!soh) {
            // Hiding the barrel drops its lock, which also removes its target marker.
            lockTarget = null;
        }
    }

    /**
     * 将炮管转向目标
     */
    public void towardTarget(Vector3 target) {
        // Aiming happens on the flat plane. The angle from forward is made negative for targets to
        // the right and clamped to ±90, so a target ahead and 45 degrees to the left gives a z
        // rotation of 45.
        target.y = transform.position.y;

        Vector3 dir = target - this.transform.position;

        float angle = Vector3.Angle(dir, Vector3.forward);
        if (dir.x > 0) angle = -angle;

        angle = Mathf.Clamp(angle, -90, 90);

        transform.localEulerAngles = new Vector3(0, 0, angle);
        if (holdShell != null) {
            Vector3 s = launchPoint.position - transform.position;
            // A held shell follows the barrel so it stays at the muzzle.
            holdShell.updataShell(Tools.cleanY(launchPoint.position), getShellAngles(), s.normalized);
        }
    }

    public void onMouseUp() {
        if (holdShell != null) {
            if (holdShell.isFiring) {
                holdShell.ceasefireAnimation();
            }
        }
    }

    public void launchShell(ShowBullet bullet, bool runLogic) {
        if (!cannon.playerControl) {
            // Remote shots carry their direction scaled by 100000, so 4500000 gives 45 degrees.
            float angle = bullet.dir / 100000f;
            transform.localEulerAngles = new Vector3(0, 0, angle);
        }

        Vector3 point = Tools.cleanY(launchPoint.position);
        Vector3 dir = launchPoint.position - transform.position;

        if (cannon.shellType < 3 || holdShell == null) {
            // The lock target goes to the shell only while the Locked attribute is on.
            var lockTar = cannon.attrib.getAttribBool(AttribType.Locked) ? lockTarget : null;
            FShellManage.Manage.createShell(barrelId, bullet.id, cannon.shellTmplId, point, getShellAngles(), dir.normalized, runLogic, lockTar, cannon.attrib.getAttribBool(AttribType.Furied));
            // For held-shell types, the first shot's shell is kept and reused by later shots.
            if (cannon.shellType >= 3 && holdShell == null) {
                _holdShell = FShellManage.Manage.getShell(bullet.id);
            }
        } else {
            holdShell.updataShell(point, getShellAngles(), dir.normalized);
        }

        if (cannon.shellType >= 3) {
            holdShell.checkColliderFish();
            if (!holdShell.isFiring)
                holdShell.fireAnimation();
        }

        var cannonbarrelDoMove = DOTween.Sequence();
        // Recoil: the barrel drops 3 units and squashes within 0.02 seconds, then at 0.06 seconds
        // returns to height 0 and scale 0.9.
        cannonbarrelDoMove.Insert(0, this.transform.DOLocalMoveY(-3, 0.02f, false));
        cannonbarrelDoMove.Insert(0, this.transform.DOScale(new Vector3(1, 0.85f), 0.02f));
        cannonbarrelDoMove.Insert(0.06f, this.transform.DOLocalMoveY(0, 0.01f, false));
        cannonbarrelDoMove.Insert(0.06f, this.transform.DOScale(new Vector3(0.9f, 0.9f), 0.04f));
    }

    public void updataShell(int action, ShowBullet bullet) {
        if (_holdShell != null) {
            if (bullet != null) {
                float angle = bullet.dir / 100000f;
                transform.localEulerAngles = new Vector3(0, 0, angle);
                Vector3 dir = launchPoint.position - transform.position;
                _holdShell.updataShell(Tools.cleanY(launchPoint.position), getShellAngles(), dir.normalized);
            }
            // Action 0 stops the held shell's firing animation.
            if (action == 0) {
                _holdShell.ceasefireAnimation();
            }
        }
    }

    private void findLockTarget() {
        // Candidates are requested up to the SendBulletNum attribute. The first one not already
        // locked by barrel indexes 0 up to the candidate count is taken, with a fallback to the
        // first candidate when all are taken; no candidates clears the lock.
        FFish[] fishes = FFishManage.Manage.findMaxLockPriorityFish((int)cannon.attrib.getAttrib(AttribType.SendBulletNum));
        if (fishes != null) {
            bool found = false;
            for (int i = 0; i < fishes.Length; i++) {
                bool isTarget = false;
                for (int j = 0; j < fishes.Length; j++) {
                    FFish fish = cannon.getGunBarrelLockTarget(j);
                    if (fish != null && fishes[i].id == fish.id) {
                        isTarget = true;
                        break;
                    }
                }
                if (!isTarget) {
                    lockTarget = fishes[i];
                    found = true;
                    break;
                }
            }
            if (!found)
                lockTarget = fishes[0];
        } else {
            lockTarget = null;
        }
    }

    public FFish lockTarget {
        get { return _lockTarget; }
        set {
            _lockTarget = value;
            if (_lockTarget != null) {
                // A non-null target subscribes to its death, redirects this barrel's shells, turns
                // the barrel and shows the marker. Only a player-controlled cannon reports the new
                // lock to the server.
                FFishManage.Manage.addOnFishDieListener(_lockTarget.id, onLockTargetDie);
                FShellManage.Manage.updataShellLockTarget(barrelId, _lockTarget);
                towardTarget(_lockTarget.transform.position);
                FTargetStarManage.Manage.showTargetStar(barrelId, _lockTarget);
                if (cannon.playerControl) {
                    ShowChangeLock show = new ShowChangeLock();
                    show.skillId = FSkillManage.lockSkillId;
                    show.senderId = PlayerDataManager.Manage.Main.id;
                    show.armorId = cannon.getBarrelIdById(barrelId);
                    show.monsterId = _lockTarget.id;
                    NetTool.Net.send<ShowChangeLock>(SocketConnectTypes.Game, MesOpcode.FISH_SKILL_LOCK, show);
                }
            } else {
                FTargetStarManage.Manage.destroyObject(barrelId);
            }
        }
    }

    private void onLockTargetDie(int id) {
        // Only the death of the current target triggers a new search.
        if (lockTarget != null && lockTarget.id == id) {
            findLockTarget();
        }
    }

    public void towardLockTarget() {
        // A missing or inactive target is replaced before aiming.
        if (lockTarget == null || !lockTarget.gameObject.activeSelf) {
            findLockTarget();
        }
        if (lockTarget != null) {
            towardTarget(lockTarget.transform.position);
        }
    }

    private float getShellAngles() {
        float angles = transform.localEulerAngles.z;
        // Barrels that are not upward mirror the angle, so z 30 becomes 150.
        if (!cannon.barrelUpward) {
            angles = 180 - angles;
        }
        return angles;
    }
}
