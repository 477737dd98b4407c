/*
 * Drives the popup that either binds the player's account to a name and password or changes the
 * password of an already bound account, chosen by the player's isBuild flag. showPassword first
 * calls showtransform, which looks up the controls, clears the three fields, attaches the button
 * handlers and loads the title sprites. It then picks the sprite set and the style of the first
 * field for the current mode. Confirming checks that the two password fields match and sends the
 * first field and the password to the server. WResume later reads the typed password back through
 * GetPassword to store it once the server answers.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 创建游戏密码。
/// </summary>
public class CreatePassword : GameWindow
{
    private InputField username = null;
    private InputField password = null;
    private InputField repeat = null;

    private Image image0;
    private Image image1;
    private Image image2;
    private Text namePlaceholder = null;
    /// <summary>
    /// Six title sprites: indices 0 to 2 serve the unbound layout and 3 to 5 the bound one.
    /// </summary>
    private Sprite[] imageList = null;

    public void showtransform()
    {
        username = transform.FindChild("content/username").GetComponent<InputField>();
        namePlaceholder = username.transform.FindChild("Placeholder").GetComponent<Text>();
        password = transform.FindChild("content/password").GetComponent<InputField>();
        repeat = transform.FindChild("content/repeat").GetComponent<InputField>();

        username.text = "";
        password.text = "";
        repeat.text = "";

        Button determineBtn = transform.FindChild("content/determine").GetComponent<Button>();
        // Removing before adding leaves one handler per button, even though showtransform runs on
        // every showPassword call.
        determineBtn.onClick.RemoveListener(btnCallBack_deter);
        determineBtn.onClick.AddListener(btnCallBack_deter);

        Button closeBtn = transform.FindChild("content/bg/Close").GetComponent<Button>();
        closeBtn.onClick.RemoveListener(btnCallBack_close);
        closeBtn.onClick.AddListener(btnCallBack_close);

        image0 = transform.FindChild("content/bg/Title/Image").GetComponent<Image>();
        image1 = username.transform.FindChild("Image").GetComponent<Image>();
        image2 = password.transform.Find("Image").GetComponent<Image>();


        AssetsInfo assetsInfo = DataManage.Manage.getTable<AssetsInfo>().getData(10034);
        imageList = new Sprite[6];
        // Names come out as Resume_Title_0 through Resume_Title_5, and the sprites are loaded
        // again on every showing.
        for (int i = 0; i < 6; i++)
        {
            string name = string.Format("Resume_Title_{0:D}", i);
            imageList[i] = ResourcesManage.Manage.loadAsset<Sprite>(
                assetsInfo.assetPath, assetsInfo.assetBundle, name);
        }

    }

    public void showPassword()
    {
        showtransform();
        gameObject.SetActive(true);
        if (PlayerDataManager.Manage.Main.Info.isBuild)
        {
            // When bound, the first field takes the current password, so it is masked and its hint
            // asks for that password.
            username.contentType = InputField.ContentType.Password;
            namePlaceholder.text = "请输入当前账号密码";
            image0.sprite = imageList[3];
            image1.sprite = imageList[4];
            image2.sprite = imageList[5];
        }
        else
        {
            username.contentType = InputField.ContentType.EmailAddress;
            namePlaceholder.text = "建议使用6位以上英文或数字";
            image0.sprite = imageList[0];
            image1.sprite = imageList[1];
            image2.sprite = imageList[2];
        }
        image2.SetNativeSize();
    }

    private void btnCallBack_deter()
    {
        SoundManager.Manage.playEffect(3);
        // A mismatch only shows a tip and sends nothing, so the popup stays open.
        if (password.text != repeat.text)
        {
            NotifyManage.Manage.notifyTips(105);
        }
        else
        {
            com.hawk.model.CommonData commonData = new com.hawk.model.CommonData();
            commonData.strs.Add(username.text);
            commonData.strs.Add(password.text);
            if (PlayerDataManager.Manage.Main.Info.isBuild)
            {
                NetTool.Net.send<com.hawk.model.CommonData>(SocketConnectTypes.Hall, MesOpcode.PLAYER_CHANGEPASSWORD, commonData);
            }
            else
            {
                NetTool.Net.send<com.hawk.model.CommonData>(SocketConnectTypes.Hall, MesOpcode.PLAYER_BINDACCOUNT, commonData);
            }
        }
    }

    private void btnCallBack_close()
    {
        SoundManager.Manage.playEffect(3);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns whatever the password field holds now. Callers must read it before the popup is
    /// shown again, because showtransform clears it.
    /// </summary>
    public string GetPassword()
    {
        return password.text;
    }
}
