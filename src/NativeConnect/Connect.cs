using System;
using System.Collections;
using UnityEngine;
using LitJson;

namespace NativeConnect
{
    /// <summary>
    /// 原生SDK桥. On Android each value is a static field and each call a static method of the same
    /// name on the native class. Off the device the values come from Resources/NativeConnect, there
    /// is no SDK, and a payment is never made.
    /// </summary>
    public static class Connect
    {
        private const string JavaClass = "com.alsavex.comtofishing.CTFUnityConnect";

        private static bool OnDevice
        {
            get { return Application.platform == RuntimePlatform.Android; }
        }

        private static JsonData settings = null;
        private static JsonData Settings
        {
            get
            {
                if (settings == null)
                {
                    settings = JsonMapper.ToObject(Resources.Load<TextAsset>("NativeConnect").text);
                }
                return settings;
            }
        }

        public static int ChannelID
        {
            get { return OnDevice ? UnityCallAndroid.getStatic<int>(JavaClass, "ChannelID") : (int)Settings["ChannelID"]; }
        }

        public static int BaseResVersionCode
        {
            get { return OnDevice ? UnityCallAndroid.getStatic<int>(JavaClass, "BaseResVersionCode") : (int)Settings["BaseResVersionCode"]; }
        }

        public static string LogPath
        {
            get { return OnDevice ? UnityCallAndroid.getStatic<string>(JavaClass, "LogPath") : (string)Settings["LogPath"]; }
        }

        /// <summary>
        /// Off the device: made once and kept in PlayerPrefs.
        /// </summary>
        public static string UUID
        {
            get
            {
                if (OnDevice)
                    return UnityCallAndroid.getStatic<string>(JavaClass, "UUID");
                string uuid = PlayerPrefs.GetString("UUID", "");
                if (uuid == "")
                {
                    uuid = Guid.NewGuid().ToString("N");
                    PlayerPrefs.SetString("UUID", uuid);
                }
                return uuid;
            }
        }

        public static bool UseSdk_Login { get { return OnDevice && UnityCallAndroid.getStatic<bool>(JavaClass, "UseSdk_Login"); } }
        public static bool UseSdk_AutoLogin { get { return OnDevice && UnityCallAndroid.getStatic<bool>(JavaClass, "UseSdk_AutoLogin"); } }
        public static bool UseSdk_ChangeAccount { get { return OnDevice && UnityCallAndroid.getStatic<bool>(JavaClass, "UseSdk_ChangeAccount"); } }
        public static bool UseSdk_Exit { get { return OnDevice && UnityCallAndroid.getStatic<bool>(JavaClass, "UseSdk_Exit"); } }
        public static bool UseSdk_Pay { get { return OnDevice && UnityCallAndroid.getStatic<bool>(JavaClass, "UseSdk_Pay"); } }

        /// <summary>
        /// Off the device: the machine's name.
        /// </summary>
        public static string getDeviceInfo()
        {
            return OnDevice ? UnityCallAndroid.callStatic<string>(JavaClass, "getDeviceInfo") : Environment.MachineName;
        }

        public static void callLogin(int channelId)
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "callLogin", channelId);
        }

        public static void callChangeAccount()
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "callChangeAccount");
        }

        /// <summary>
        /// Off the device there is no SDK to ask, so the game just quits.
        /// </summary>
        public static void callExit()
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "callExit");
            else
                Application.Quit();
        }

        /// <summary>
        /// Off the device no payment SDK runs: the billing side's test page is asked for the order's state
        /// (0 unpaid) and PayManage hears it as the SDK's reqPayState report. It is never paid.
        /// </summary>
        public static void callPay(int payId, string order)
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "callPay", payId, order);
            else
                PayManage.Manage.StartCoroutine(askBilling(order));
        }

        private static IEnumerator askBilling(string order)
        {
            WWW www = new WWW("http://192.168.3.30:8080/simulate_third-party_payment/OrderProcessing?order=" + order);
            yield return www;
            PayManage.Manage.SendMessage("reqPayState", www.error == null && www.text == "0" ? "订单未支付" : "支付失败");
        }

        public static void onPlayerLogin(string id)
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "onPlayerLogin", id);
        }

        public static void onPlayerLeave(string id)
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "onPlayerLeave", id);
        }

        public static void updataRoleinfoToSDK(string info)
        {
            if (OnDevice)
                UnityCallAndroid.callStatic(JavaClass, "updataRoleinfoToSDK", info);
        }
    }
}
