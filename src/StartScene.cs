using UnityEngine;

/// <summary>
/// On the camera of "gameScene", the one scene every load goes to: it adds the root class that
/// StartClass names to its own object.
/// </summary>
public class StartScene : MonoBehaviour
{
    public static string StartClass = "";

    void Awake()
    {
        switch (StartClass)
        {
            case "HallMain":
                gameObject.AddComponent<HallMain>();
                break;
            case "FishWorld":
                gameObject.AddComponent<FishWorld>();
                break;
            case "FriedgoldenflowerMain":
                gameObject.AddComponent<FriedgoldenflowerMain>();
                break;
        }
    }
}
