/*
 * Plays a four-step countdown by sliding images across the screen. init loads the CD_Time_0 to
 * CD_Time_3 sprites from asset entry 10006 into new children of the first child. show resets those
 * children to the left and starts the chain. countDown slides one image in and out per step and
 * hides the window after the last one.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WCountDown : GameWindow
{
    /// <summary>
    /// 倒计时数字索引
    /// </summary>
    private int numberIndex = 0;

    private Transform[] countDownImages = null;

    public override void init()
    {
        AssetsInfo info = DataManage.Manage.getTable<AssetsInfo>().getData(10006);
        string rootPath = info.assetPath;
        string imgPath = "";

        // Fixed at four images, matching the numberIndex > 3 end check in countDown.
        countDownImages = new Transform[4];

        for (int i = 0; i < countDownImages.Length; i++)
        {
            GameObject newChild = new GameObject();
            newChild.transform.SetParent(transform.GetChild(0), false);
            Image img = newChild.AddComponent<Image>();
            imgPath = string.Format("CD_Time_{0:D}", i);
            img.sprite = ResourcesManage.Manage.loadAsset<Sprite>(rootPath, info.assetBundle, imgPath);
            img.SetNativeSize();
            countDownImages[i] = newChild.transform;
        }
    }

    /// <summary>
    /// 开始倒计时
    /// </summary>
    public void show()
    {
        // Calling show while the window is already active does nothing, so a running countdown is
        // not restarted.
        if (gameObject.activeSelf)
            return;

        for (int i = 0; i < countDownImages.Length; i++)
        {
            // Every image starts at x -780, so each one slides in from the left.
            countDownImages[i].localPosition = new Vector3(-780, 0, 0);
        }

        numberIndex = 0;
        toTopShow();
        countDown();
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    private void countDown()
    {
        // The chain ends on the fifth call. Steps start at 0, 0.8, 1.6 and 2.4 seconds, and at 3.2
        // seconds numberIndex is 4 and the window is deactivated.
        if (numberIndex > 3)
        {
            gameObject.SetActive(false);
            return;
        }

        // Each step moves its image to x 0 in 0.7 s, waits 0.1 s, starts the next step, then moves
        // the image on to x 630 in 0.5 s. The exit therefore overlaps the next image's entry. The
        // image is picked when the tweens are built, before numberIndex is increased.
        var seq = DOTween.Sequence();
        seq.Append(countDownImages[numberIndex].DOLocalMoveX(0, 0.7f));
        seq.AppendInterval(0.1f);
        seq.AppendCallback(countDown);
        seq.Append(countDownImages[numberIndex].DOLocalMoveX(630, 0.5f));

        numberIndex++;
    }
}
