/*
 * Shows a list of activities on the left and the chosen one's picture and text on the right. init
 * wires the buttons, then fetches the activity JSON through FileCacheManage. The callback builds
 * one toggle per entry by cloning the first child of the left list, and shows entry 0 at once.
 * Picking a toggle goes through btnCallBack_toggle to LoadTexture and records toggleId.
 * btnCallBack_gobtn later reads toggleId to open the window tied to that entry's function id. The
 * picture list stays null until the JSON callback has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using LitJson;

public class WActivity : GameWindow
{
    /// <summary>
    /// Parent of the toggles; its first child is the template that every later entry is cloned
    /// from.
    /// </summary>
    private Transform left = null;
    /// <summary>
    /// Parsed activity entries in list order; index i belongs to the i-th toggle under left.
    /// </summary>
    private List<WActivityData> picture = null;
    private RawImage centerImage = null;
    private Button gobtn = null;
    private Text text = null;
    private Toggle[] item = null;
    /// <summary>
    /// Index into picture of the entry now shown. It starts at 0, which matches the entry init
    /// displays first.
    /// </summary>
    private int toggleId = 0;
    /// <summary>
    /// Overlay on the big picture, hidden once the first entry has been set up.
    /// </summary>
    private GameObject black = null;
    private RectTransform content = null;

    public override void init()
    {
        left = transform.FindChild("Bg/GameObject/Scroll View/Viewport/Left");      //这个节点是左边的那行
        // Same node as left, taken as a RectTransform so its height can grow with the number of
        // entries.
        content = transform.FindChild("Bg/GameObject/Scroll View/Viewport/Left") as RectTransform;
        centerImage = transform.FindChild("Bg/Center/RawImage").GetComponent<RawImage>();   //右边的那个大大的框
        black = transform.FindChild("Bg/Center/RawImage/Image").gameObject;
        Button closeBtn = transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(btnCallBack_close);
        text = transform.FindChild("Bg/Center/Text").GetComponent<Text>();    //右边的文字
        gobtn = transform.FindChild("Bg/GoBtn").GetComponent<Button>();//大图片上的button   
        gobtn.onClick.AddListener(btnCallBack_gobtn);

        GameObject go = null;
        // Runs asynchronously, so everything in the callback happens only after the JSON arrives,
        // and picture is only usable from then on.
        FileCacheManage.Manage.loadFromCacheOrDownload(GameData.FILEURL_ACTIVITY, GameData.VERSION_ACTIVITY, (www) =>
        {
            picture = JsonMapper.ToObject<List<WActivityData>>(www.text);
            for (int i = 0; i < picture.Count; i++)
            {
                // Entry 0 reuses the existing template child instead of a clone, and it is the
                // entry displayed on open.
                if (i == 0)
                {
                    go = left.GetChild(i).gameObject;
                    go.GetComponent<Toggle>().isOn = true;
                    setText(picture[i].activityText);
                    // Picture paths are fetched with version 1, the same as in LoadTexture.
                    FileCacheManage.Manage.loadFromCacheOrDownload(picture[i].activityPath, 1, (xxx) =>
                    {                       //载入右边的那个大图片的路径
                        centerImage.texture = xxx.texture;
                        centerImage.SetNativeSize();
                    });

                    if (picture[i].activityFunctionId > 0)
                    {
                        gobtn.gameObject.SetActive(true);

                    }
                    black.SetActive(false);
                }
                else
                {
                    // Later entries are clones of the template, switched off so that only entry 0
                    // starts selected.
                    go = GameObject.Instantiate(left.GetChild(0).gameObject);            //实例化左边的几个传进来的name
                    go.GetComponent<Toggle>().isOn = false;
                }
                // Each entry takes 80 units of height; after three entries the list is 240 tall.
                content.sizeDelta = new Vector2(0, 80 * (i + 1));

                // For entry 0 this parents the template to the node it is already under. Clones
                // join the end of the list, so child order follows picture order.
                go.transform.SetParent(left, false);
                go.transform.FindChild("Text").GetComponent<Text>().text = picture[i].activityName;        //赋值左边的name

                // The array is rebuilt on every pass and only slot i is filled, so each toggle
                // gets exactly one listener, added when its own entry is processed.
                item = new Toggle[left.childCount];
                for (int j = 0; j < left.childCount; j++)
                {
                    if (i == j)
                    {
                        item[i] = left.GetChild(j).GetComponent<Toggle>();
                        item[i].onValueChanged.AddListener((arg0) =>
                        {
                            if (arg0)
                            {
                                // j is the inner loop's variable, captured by the lambda, so it
                                // holds the value that ended that loop, which is left.childCount
                                // at that pass. If left holds only the template when loading
                                // starts, after entry 2 there are 3 children, j is 3, and this
                                // toggle passes 2.
                                btnCallBack_toggle(j - 1);  //给每一个赋值绑定
                            }

                        });
                    }
                }
            }

        });

    }

    public void showActivity()
    {
        animationShow();
    }

    private void btnCallBack_close()
    {
        animationClose();
    }

    /// <summary>
    /// Called only when a toggle turns on. It plays effect 3 even if index matches no entry, and in
    /// that case nothing else changes.
    /// </summary>
    private void btnCallBack_toggle(int index)     //toggle回调方法
    {
        SoundManager.Manage.playEffect(3);
        for (int i = 0; i < picture.Count; i++)
        {
            if (i == index)
            {
                LoadTexture(picture[i]);
                toggleId = i;
            }
        }
    }

    /// <summary>
    /// Shows one entry: its text, its picture once downloaded, and the go button only when
    /// activityFunctionId is above zero.
    /// </summary>
    private void LoadTexture(WActivityData data)
    {
        setText(data.activityText);
        FileCacheManage.Manage.loadFromCacheOrDownload(data.activityPath, 1, (xxx) =>
        {                       //载入右边的那个大图片的路径
            centerImage.texture = xxx.texture;
            centerImage.SetNativeSize();
        });
        if (data.activityFunctionId <= 0)
        {
            gobtn.gameObject.SetActive(false);   //如果没有功能路径，就将gobtn这个隐藏不显示
        }
        else
        {
            gobtn.gameObject.SetActive(true);   //反之如果有功能路径，就将gobtn这个显示  
        }
    }

    /// <summary>
    /// Turns each #n in the entry text into a line break, so "A#nB" shows as two lines; a null
    /// string throws.
    /// </summary>
    private void setText(string str)     //设置text的换行，吧#n换成“\n"
    {
        text.text = str.Replace("#n", "\n");
    }

    /// <summary>
    /// Looks up the entry at toggleId and opens the window chosen by its activityFunctionId divided
    /// by 10.
    /// </summary>
    private void btnCallBack_gobtn()
    {
        for (int i = 0; i < picture.Count; i++)
        {
            if (i == toggleId)       //找到id对应的这个位置
            {
                // Integer division drops the last digit: 100150 gives 10015 and opens the mall on
                // page 3, and so does 100155. Values under 10, and codes the switch does not list,
                // do nothing.
                if ((picture[i].activityFunctionId / 10) > 0)
                {
                    switch ((picture[i].activityFunctionId / 10))
                    {
                        case 10003:
                            WindowManage.Manage.createWindow<WArena>(WindowID.Arena, (wArena) =>
                            {
                                wArena.show(null);
                            });
                            break;
                        case 10015:
                            WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
                            {
                                wMall.showMall(3);
                            });
                            break;
                        case 10018:
                            WindowManage.Manage.createWindow<WMall>(WindowID.Mall, (wMall) =>
                            {
                                wMall.showMall(4);
                            });
                            break;
                        case 10022:
                            WindowManage.Manage.createWindow<WCoupon>(WindowID.Coupon, (wCoupon) =>
                            {
                                wCoupon.showCoupon();
                            });
                            break;
                        case 10027:
                            WindowManage.Manage.createWindow<WMonthCard>(WindowID.MonthCard, (wMonthCard) =>
                            {
                                wMonthCard.showMonthCard();
                            });
                            break;
                    }
                }



            }
        }
    }

}
