/*
 * Runs a window with three discs that spin one after another. init fills each disc with twelve
 * labelled items and wires the close and play buttons. btnCallBack_Play sets a target angle for
 * the next disc, and Update turns that disc, speeding up and then slowing down. When a disc stops,
 * Update calls btnCallBack_Play again, so a single click spins discs until turnIndex reaches 0.
 * The close button is ignored while a disc is turning.
 */
using UnityEngine;
using UnityEngine.UI;
using com.hawk.model;
using LitJson;

public class WRateTurntable : GameWindow
{
    private RectTransform[] turnArray = null;
    private float nowAngle;  //圆盘当前角度    
    private float targetAngle;  //圆盘目标角度    
    bool isTurn = false;
    /// <summary>
    /// Counts down from 3, and the disc spun is turnArray[turnIndex] after the decrement, so the
    /// discs go 2, 1, 0.
    /// </summary>
    private int turnIndex = 3;
    private float speed;
    private float slow;

    public override void init()
    {
        Transform _turntable = this.transform.FindChild("Bg/TurnPanel");
        turnArray = new RectTransform[3];
        for (int i = 0; i < _turntable.childCount; i++)
        {
            turnArray[i] = _turntable.GetChild(i) as RectTransform;
            GameObject _rt_itemGo = null;
            _rt_itemGo = turnArray[i].GetChild(0).gameObject;
            _rt_itemGo.AddComponent<RateTurntableItem>();
            // Item 0 is the existing child and the other eleven are copies of it, each given a
            // random label.
            for (int j = 0; j < 12; j++)
            {
                GameObject _rt_item = null;
                RateTurntableItem _rt = null;
                if (j == 0)
                {
                    _rt_item = _rt_itemGo;
                }
                else {
                    _rt_item = Instantiate(_rt_itemGo);
                }
                _rt_item.transform.SetParent(turnArray[i], false);
                Vector3 _angle = _rt_itemGo.transform.localEulerAngles;
                _angle.z = 30 * j;
                _rt_itemGo.transform.localEulerAngles = _angle;
                _rt = _rt_item.GetComponent<RateTurntableItem>();
                _rt.showData();
            }
        }
        Button _closeBtn = this.transform.FindChild("Bg/CloseBtn").GetComponent<Button>();
        _closeBtn.onClick.AddListener(delegate() {
            if (!isTurn)
                animationClose();
        });
        Button _play = this.transform.FindChild("Bg/Pointer").GetComponent<Button>();
        _play.onClick.AddListener(btnCallBack_Play);
    }

    //抽奖  
    void btnCallBack_Play()
    {
        if (!isTurn && turnIndex != 0)
        {
            turnIndex--;
            nowAngle = turnArray[turnIndex].localEulerAngles.z;
            speed = 0;
            // Worked example: num 4 gives -1440, and subtracting a child angle of 90 gives -1530,
            // so slowing starts at -1170, one turn before the end.
            int num = UnityEngine.Random.Range(3, 6); //圆盘转的圈数  
            targetAngle = num * (float)-360;
            targetAngle -= getAngle(UnityEngine.Random.Range(0,12));
            slow = targetAngle + 360;
            isTurn = true; //禁止再次点击抽奖按钮    
        }
    }

    //根据index获取角度  
    float getAngle(int id)
    {
        RectTransform rt = turnArray[turnIndex].GetChild(id) as RectTransform;
        return rt.localEulerAngles.z;
    }

    public void showRateTurntable()
    {
        animationShow();
        turnIndex = 3;
        nowAngle = 0;
        for (int i = 0; i < turnArray.Length; i++)
        {
            turnArray[i].localEulerAngles = new Vector3(0, 0, nowAngle);
        }
    }

    void Update()
    {
        // A negative targetAngle marks a spin in progress; it is set to 0 when the disc arrives.
        if (targetAngle < 0)
        {
            nowAngle -= speed;
            if (speed < 8)
            {
                speed += 0.1f;
                speed = Mathf.Min(speed, 8f);
            }
            // Before the slow point, speed grows by 0.1 up to 8. Past it, the step shrinks by a
            // net 0.1 per frame, because the 0.1 increase above still applies, down to a floor of
            // 0.5.
            if (nowAngle <= slow)
            {
                speed -= 0.2f;
                speed = Mathf.Max(speed, 0.5f);
            }
            if (nowAngle <= targetAngle)
            {
                nowAngle = targetAngle;
                targetAngle = 0;
                isTurn = false;
                btnCallBack_Play();
            }
            
            turnArray[turnIndex].localEulerAngles = new Vector3(0, 0, nowAngle);
        }
    }
}
