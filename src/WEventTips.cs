/*
 * Plays short timed event banners over the game, whether a fish appearing with its rate, a fish
 * tide, or a boss warning. Each show method hides the other panels and calls toTopShow. Each one
 * finishes by deactivating the window and clearing overCallBack. Only the boss sequence invokes
 * overCallBack, passing resId, before it clears it. The fish-tide and boss sequences call
 * FFishManage.Manage.clearFish partway through while the bubble panel is on screen.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using com.hawk.model;
using com.galvolor.plat.model.template;
using NetTool;





public class WEventTips : GameWindow
{
    Transform contentBG = null;
    //新鱼出现提示
    GameObject fishAppear = null;
    Image fishName = null;
    Text rateText = null;
    //鱼潮提示
    GameObject fishTide = null;
    //气泡
    GameObject qipao = null;

    GameObject boss = null;//boss出现
    Image bossIcon = null;
    Image bossName = null;
    GameObject bossYuJin = null;

    GameObject fIsh_Bullet = null;

    



    Tweener tween = null;

    /// <summary>
    /// Set through setOverCallBack before a show. It is cleared at the end of every sequence, so it
    /// must be set again for each boss tip.
    /// </summary>
    CallBack.CallBack_Int overCallBack = null;
    public override void init()
    {
        contentBG = transform.FindChild("bg");
        fishAppear = contentBG.FindChild("Fish").gameObject;
        fishName = fishAppear.transform.FindChild("fishName").GetComponent<Image>();
        rateText = fishAppear.transform.FindChild("rateText").GetComponent<Text>();
        fishTide = contentBG.FindChild("fishTide").gameObject;
        qipao = transform.FindChild("qipao").gameObject;

        boss = transform.FindChild("ETBoos").gameObject;
        bossIcon = boss.transform.FindChild("boos").GetComponent<Image>();
        bossName = boss.transform.FindChild("name").GetComponent<Image>();
        bossYuJin = transform.FindChild("YuJing").gameObject;

        fIsh_Bullet = transform.FindChild("bg/Bullet").gameObject;
    }

    /// <summary>
    /// resId values 39–42 take the boss sequence, 58 shows the bullet panel, and any other value
    /// shows a fish-name sprite "ET_Name_{resId}" with the rate. Sprites come from asset table row
    /// 10011.
    /// </summary>
    public void showData(int resId,int rate)
    {
        if (tween != null) contentBG.DOKill(false);
        fishTide.SetActive(false);
        qipao.SetActive(false);
        boss.SetActive(false);
        bossYuJin.SetActive( false);
        fIsh_Bullet.SetActive(false);
        fishAppear.SetActive(false);

        AssetsInfo assetInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10011);
        string assetName = string.Format("ET_Name_{0:D}", resId);

        toTopShow();

        if (resId == 39 || resId == 40 || resId == 41 || resId == 42)
        {
            StartCoroutine(showBossTips(resId, assetInfo.assetPath, assetInfo, assetName));
        }
        else
        {
            contentBG.gameObject.SetActive(true);

            if (resId == 58)
            {
                fIsh_Bullet.gameObject.SetActive(true);
            }
            else
            {
                fishAppear.SetActive(true);
                fishName.sprite = ResourcesManage.Manage.loadAsset<Sprite>(assetInfo.assetPath, assetInfo.assetBundle, assetName);
                fishName.SetNativeSize();
                rateText.text = rate + "";
            }
            


            // The panel shrinks linearly from 3x to 1x over 0.5s, and at 1.2s onKill hides the
            // window.
            contentBG.localScale = new Vector3(3, 3, 1);
            Sequence s = DOTween.Sequence();
            s.Append(contentBG.DOScale(Vector3.one, 0.5f).SetEase(Ease.Linear));
            s.InsertCallback(1.2f, onKill);
        }
        
    }

    public void setOverCallBack(CallBack.CallBack_Int overCallBack) {
        this.overCallBack = overCallBack;
    }

    

    void onKill()
    {
        tween = null;
        overCallBack = null;
        gameObject.SetActive(false);
    }

    public void showFishTide() {
        contentBG.gameObject.SetActive(true);
        fishTide.SetActive(true);
        qipao.SetActive(false);
        fishAppear.SetActive(false);
        boss.SetActive(false);
        bossYuJin.SetActive(false);
        fIsh_Bullet.SetActive(false);
        toTopShow();
        StartCoroutine(startShowFishTide());
    }


    /// <summary>
    /// Timeline: 2s of tide banner, then the bubble panel; clearFish at 2.5s; the window closes at
    /// 4s without invoking overCallBack.
    /// </summary>
    IEnumerator startShowFishTide() {
        yield return new WaitForSeconds(2f);
        contentBG.gameObject.SetActive(false);
        qipao.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        FFishManage.Manage.clearFish();
        yield return new WaitForSeconds(1.5f);
        overCallBack = null;
        gameObject.SetActive(false);
        
    }

    /// <summary>
    /// Timeline: 4s of warning, then the bubble panel; clearFish at 4.5s; at 7s the boss panel
    /// shows name and icon; at 10s overCallBack fires and the window closes.
    /// </summary>
    IEnumerator showBossTips(int resId, string path, AssetsInfo aInfo, string assetName)
	{
        contentBG.gameObject.SetActive(false);
        fishAppear.SetActive(false);
        bossYuJin.SetActive(true);

        yield return new WaitForSeconds(4f);
        bossYuJin.SetActive(false);
        qipao.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        FFishManage.Manage.clearFish();
        yield return new WaitForSeconds(2.5f);
        qipao.SetActive(false);
        boss.SetActive(true);
        // assetName is the "ET_Name_{resId}" name built in showData, and path is that same row's
        // assetPath.
        bossName.sprite = ResourcesManage.Manage.loadAsset<Sprite>(path, aInfo.assetBundle, assetName);
        string bossAssetName = string.Format("ET_Boss_{0:D}",resId);
        bossIcon.sprite = ResourcesManage.Manage.loadAsset<Sprite>(aInfo.assetPath, aInfo.assetBundle, bossAssetName);

        yield return new WaitForSeconds(3f);
        if (overCallBack != null) overCallBack(resId);
        boss.SetActive(false);
        overCallBack = null;
        gameObject.SetActive(false);
    }
}
