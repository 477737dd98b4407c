/*
 * Opens the guide window for the player's current guide step, and opens it again whenever the
 * guide data changes.
 */
using UnityEngine;
using com.galvolor.plat.model.show;

public class GuideManage {

	public void init() {
        //根据引导数据刷新显示
        UpdataGuide(0, PlayerDataManager.Manage.Main.guide);
        //监听引导数据变化
        PlayerDataManager.Manage.Main.UpdataGuide += UpdataGuide;
    }

    public void UpdataGuide(short opconde, ShowGuide guide) {
        // Reads the step from the player's current guide data, not from the guide argument; 0
        // opens WSetSail, 1 opens WCouponTips, and any other value opens nothing.
        int value = PlayerDataManager.Manage.Main.guide.value;
        if (value == 0) {
            //打开起航界面
            WindowManage.Manage.createWindow<WSetSail>(WindowID.SetSail, (WSetSail wSetSail) => {
                wSetSail.showSetSail();
            }, null, true);
        } else if (value == 1) {
            //打开新手优惠界面
            WindowManage.Manage.createWindow<WCouponTips>(WindowID.CouponTips, (WCouponTips wcouponTips) => {
                wcouponTips.showTips();
            }, null, true);
        }
    }
}
