/*
 * Effect instances are placed under a parent at the first point and shown, then handed back to
 * FEffectsManage by id once a timed callback fires after their life. The line variant also draws a
 * segment between the first two points.
 */
using UnityEngine;
using DG.Tweening;

public class FEffectsItem : GameObjectItem {

    public virtual void start(Transform parent, float life, params Vector3[] point) {
        transform.SetParent (parent);
        transform.localPosition = point [0];
        gameObject.SetActive (true);

        var boomEffect = DOTween.Sequence ();
        // An empty sequence serves as a timer, so destroyObject runs life seconds after start.
        boomEffect.InsertCallback (life, destroyObject);
    }

    private void destroyObject() {
        transform.SetParent (FEffectsManage.Manage.transform);
        FEffectsManage.Manage.destroyObject (id);
    }
}

public class FEffectsLine : FEffectsItem {

    private LineRenderer lineRanderer = null;

    public override void start(Transform parent, float life, params Vector3[] point) {
        base.start (parent, life, point);

        if (lineRanderer == null) {
            lineRanderer = transform.GetComponent<LineRenderer> ();
        }

        Vector3[] linePoints = new Vector3[2];
        linePoints [0] = point [0];
        linePoints [1] = point [1];
        lineRanderer.SetPositions (linePoints);
    }
}
