/*
 * Lets other code swap the fish map's background texture, mirror the map horizontally and toggle
 * its overlay sprite, through a static handle. The map child, its material and the overlay
 * renderer are looked up on first use and cached. setMap queues one bundle and reads assets from
 * it only after the loader reports none remaining.
 */
using UnityEngine;

public class FMapManage : MonoBehaviour
{
    private static FMapManage _mapManage;

    public static FMapManage Manage
    {
        get { return _mapManage; }
    }

    private Transform _mapObj = null;

    private Transform mapRenderer
    {
        get
        {
            if (_mapObj == null)
            {
                _mapObj = transform.FindChild("Map");
            }
            return _mapObj;
        }
    }

    private Material _material = null;

    private Material material
    {
        get
        {
            if (_material == null)
            {
                // Reading MeshRenderer.material gives this renderer its own material instance, so
                // texture changes affect only this map mesh.
                _material = mapRenderer.GetComponent<MeshRenderer>().material;
            }
            return _material;
        }
    }

    private SpriteRenderer _additional = null;

    private SpriteRenderer additional
    {
        get
        {
            if (_additional == null)
            {
                _additional = transform.FindChild("Map/Additional").GetComponent<SpriteRenderer>();

            }
            return _additional;
        }
    }

    void Awake()
    {
        // Manage is null before this object wakes and again after it is destroyed.
        _mapManage = this;
    }

    void OnDestroy()
    {
        _mapManage = null;
    }

    public void setMap(int id)
    {
        string path = "Fish/Map/";
        string assetName = "fishmap_" + id;
        System.Collections.Generic.Queue<string> AssetName = new System.Collections.Generic.Queue<string>();
        AssetName.Enqueue(assetName);
        ResourcesManage.Manage.loadQueue(AssetName,
            (remain) =>
            {
                // The callback can run while loads are still pending, so assets are read only at
                // zero remaining. Example: id 3 loads bundle fishmap_3 and texture Map_3_T.
                if (remain > 0)
                {
                    return;
                }
                string texName = string.Format("Map_{0:D}_T", id);
                material.mainTexture = ResourcesManage.Manage.loadAsset<Texture>(path, assetName, texName);
                if (id == 2)
                {
                    additional.sprite = ResourcesManage.Manage.loadAsset<Sprite>(path, "fishmap_2", "Map_2_zy_T");
                }
                ResourcesManage.Manage.unloadAssetBundle(assetName, false);

            });
    }

    public void horizontalFlip(bool isFlip)
    {
        Vector3 localScale = mapRenderer.localScale;
        // Taking the absolute value first means calling with true twice still leaves x negative
        // instead of flipping back.
        float scaleX = Mathf.Abs(localScale.x);
        localScale.x = isFlip ? -scaleX : scaleX;
        mapRenderer.localScale = localScale;
    }

    public void setAdditionalState(bool soh)
    {
        additional.gameObject.SetActive(soh);
    }
}
