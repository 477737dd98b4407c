/*
 * Shows one required-item slot of the forge window. An "itemId:count" string sets the icon and a
 * held/needed count, green when enough and red otherwise; an empty or null string hides the slot.
 * init must run before showData.
 */
using UnityEngine;
using UnityEngine.UI;
using com.galvolor.plat.model.show;

public class WForgeItem : MonoBehaviour {

    private Image propItem = null;
    private Text numText = null;
    [HideInInspector]
    public bool enough = false;

    public void init()
    {
        propItem = transform.FindChild("Image").GetComponent<Image>();
        numText = transform.FindChild("Text").GetComponent<Text>();
    }

    public void showData(string data)
    {
        // Hides both parts but leaves enough as it was for the last item shown.
        if(string.IsNullOrEmpty(data))
        {
            propItem.gameObject.SetActive(false);
            numText.gameObject.SetActive(false);
        }
        else
        {
           propItem.gameObject.SetActive(true);
           numText.gameObject.SetActive(true);
           string[] item = data.Split(':');
           int id = int.Parse(item[0]);
           int needNum = int.Parse(item[1]);
           propItem.sprite = GameTools.loadItemRes(id);
           int hasNum = PlayerDataManager.Manage.Main.getItemNumInBag(id);
           enough = hasNum >= needNum;
           // E.g. holding 3 of 5 needed shows a red "3" followed by "/5".
           numText.text = string.Format("<color=#{0:s}>{1:D}</color>/{2:D}", enough?"28FF00FF":"FF0000FF",hasNum,needNum);
        }
    }
}
