/*
 * Drives one slot-machine reel of three stacked digit images. Each frame they scroll down, and an
 * image that falls off the bottom wraps to the top with a new digit. init caches the children and
 * resets the reel, and startTurn arms it. Update speeds the reel up for maxNum middle-digit
 * changes, then slows it and stops it with the rate digit in the centre. Only the reel whose
 * GameObject is named "0" calls the callback.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class LaBaItem : MonoBehaviour
{
    /// <summary>
    /// Parallel arrays indexed by child order: 0 is the top image, 1 the middle and 2 the bottom.
    /// itemVecArray holds each child's working position.
    /// </summary>
    private RectTransform[] itemArray = null;
    private Image[] itemImageArray = null;
    private Sprite[] numberSpriteArray = null;
    private Vector2[] itemVecArray = null;

    private bool isTurn = false;//控制的总开关
    private bool isFirst = false;//是否启动第一次图片循环的开关
    private float speed = 0;//速率
    private int num = 0;//单次循环次数
    private int maxNum = 0;//总循环次数
    private int centerNum = 0;//中间显示的数字
    private int rate = 0;//结束于

    private Action actionCallBack = null;
    private int stopnum = 0;
    private bool isStop = false;

    public void init(Sprite[] sArray, Action action)
    {
        // The arrays and sprites are set on the first call only; later calls just replace the
        // callback and reset.
        if (itemArray == null)
        {
            itemArray = new RectTransform[this.transform.childCount];
            itemImageArray = new Image[this.transform.childCount];
            itemVecArray = new Vector2[this.transform.childCount];
            numberSpriteArray = sArray;
            for (int i = 0; i < this.transform.childCount; i++)
            {
                itemArray[i] = this.transform.GetChild(i) as RectTransform;
                itemImageArray[i] = itemArray[i].GetComponent<Image>();
                itemVecArray[i] = itemArray[i].anchoredPosition;
            }
        }
        actionCallBack = action;
        restParameter();
    }

    /// <param name="maxNum">转圈的最多/最少轮次(38)</param>
    /// <param name="rate"> 停止于</param>
    public void startTurn(int maxNum, int rate)
    {
        // Steps back six middle changes of +3 mod 10 so that stopnum sits six changes before rate,
        // which equals (rate + 2) mod 10. For example, rate 5 gives 2, 9, 6, 3, 0, 7, so stopnum
        // is 7.
        stopnum = rate;
        for (int i = 0; i < 6; i++)
        {
            stopnum -= 3;
            stopnum = stopnum >= 0 ? stopnum : stopnum += 10;
        }
        isTurn = true;
        this.maxNum = maxNum;
        this.rate = rate;
        centerNum = 0;
    }

    void Update()
    {
        if (isTurn)
        {
            // Speed goes up by 1 per frame, capped at 20, until maxNum rounds have passed.
            if (num < maxNum)
            {
                speed++;
                speed = Mathf.Min(speed, 20);
            }
            else
            {
                // After centerNum has passed stopnum (isStop), reaching rate lowers speed by 0.5
                // per frame down to 1. Reaching stopnum first lowers it by 1 per frame down to 5.
                if (centerNum == rate && isStop)
                {
                    speed -= 0.5f;
                    speed = Mathf.Max(speed, 1);
                }
                else if (centerNum == stopnum)
                {
                    isStop = true;
                    speed--;
                    speed = Mathf.Max(speed, 5);
                }
            }

            // isFirst is set only when the middle image gets a new digit, so each wrap of the
            // middle image counts one round.
            if (itemVecArray[1].y <= 0 && isFirst)
            {
                num++;
                isFirst = false;

                // Snaps the three images to 110, 0 and -110 so the reel ends aligned. Only the
                // reel named "0" fires the callback, so a shared callback runs once.
                if (num >= maxNum && centerNum == rate && isStop)
                {
                    itemArray[0].anchoredPosition = new Vector2(0, 110);
                    itemArray[1].anchoredPosition = Vector2.zero;
                    itemArray[2].anchoredPosition = new Vector2(0, -110);
                    isTurn = false;
                    if (actionCallBack != null && this.gameObject.name == "0")
                        actionCallBack();
                    return;
                }
            }

            for (int i = 0; i < itemArray.Length; i++)
            {
                itemVecArray[i].y -= speed * Time.deltaTime * 100;
                if (itemVecArray[i].y <= -155)
                {
                    // Moves the image 330 units up and keeps any overshoot; for example, -160
                    // becomes 170.
                    itemVecArray[i].y = 175 + itemVecArray[i].y + 155;
                    itemImageArray[i].sprite = numberSpriteArray[getSpriteIndex(i)];
                }
                itemArray[i].anchoredPosition = itemVecArray[i];
            }
        }
    }

    public void restParameter()
    {
        // Also runs from init. It requires every child to be named with a digit that indexes
        // numberSpriteArray.
        isTurn = false;
        isFirst = false;
        speed = 0;
        num = 0;
        maxNum = 0;
        centerNum = 0;
        rate = 0;
        isStop = false;
        for (int i = 0; i < this.transform.childCount; i++)
        {
            itemImageArray[i].sprite = numberSpriteArray[int.Parse(this.transform.GetChild(i).name)];
        }
    }

    /// <summary>
    /// 获取变化的Sprite Index
    /// </summary>
    /// <param name="index">序号</param>
    /// <returns>返回Sprite Index值</returns>
    private int getSpriteIndex(int index)
    {
        // The top digit is centerNum + 1 and the bottom digit is centerNum + 2, both mod 10. Any
        // other index counts as the middle, which advances centerNum by 3 mod 10 (7 becomes 0) and
        // marks a new round for Update.
        int num = 0;
        //上
        if (index == 0)
        {
            num = centerNum == 9 ? 0 : centerNum + 1;
        }
        //下
        else if (index == 2)
        {
            if (centerNum > 7)
            {
                num = centerNum - 8;
            }
            else
            {
                num = centerNum + 2;
            }
        }
        //中
        else
        {
            isFirst = true;
            centerNum = centerNum > 6 ? centerNum -= 7 : centerNum += 3;
            num = centerNum;
        }
        return num;
    }
}
