/*
 * Steps through a tutorial overlay. Each click on the window reveals the next image under black.
 * The click after the last image hides the overlay, reports guidance progress to the server and
 * destroys the window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WGuide : GameWindow
{
    public static bool isOpen = false;
    private RectTransform black = null;
    private GameObject[] imageGuide = null;
    private int index = 1;

    public override void init()
    {
        black = this.transform.FindChild("black") as RectTransform;
        // Holds at most four steps; black must have no more than four children.
        imageGuide = new GameObject[4];
        for (int i = 0; i < black.childCount; i++)
        {
            imageGuide[i] = black.GetChild(i).gameObject;
        }
        Button process = this.transform.GetComponent<Button>();
        process.onClick.AddListener(btnCallBack_process);
    }
    public void showGuide()
    {
        toTopShow();
    }
    private void btnCallBack_process()
    {
        // Clicks count only on the frame the left mouse button is released.
        if (Input.GetMouseButtonUp(0))
        {
            // index starts at 1, so clicks reveal children 1, 2 and 3. The next click, with index
            // 4, finishes, and raising index to 5 makes further clicks do nothing.
            if (index < imageGuide.Length)
            {
                imageGuide[index].SetActive(true);
                index++;
            }
            else if (index == imageGuide.Length)
            {
                for (int i = 0; i < imageGuide.Length; i++)
                {
                    imageGuide[i].SetActive(false);
                }
                black.gameObject.SetActive(false);
                index++;
                StartCoroutine(animationFly());
            }
        }
    }

    void Update()
    {
    }

    IEnumerator animationFly()
    {
        com.hawk.model.CommonData data = new com.hawk.model.CommonData();
        data.intNum = 3;
        NetTool.Net.send(NetTool.Net.HeartbeatLocation, MesOpcode.UPDATA_GUIDANCE, data, false, null);

        // Waits for the end of the frame after sending, then destroys the window.
        yield return new WaitForEndOfFrame();
        Destroy(gameObject);
    }
}
