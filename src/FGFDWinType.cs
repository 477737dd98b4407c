/*
 * Shows a sprite chosen by type and id on its first child Image, and hides the object when type is
 * zero or less.
 */
using UnityEngine;
using UnityEngine.UI;

public class FGFDWinType : MonoBehaviour
{
    private Image typeNmae = null;

    public void setShow(int type, int id)
    {
        if (type <= 0)
        {
            this.gameObject.SetActive(false);
            return;
        }
        if (typeNmae == null)
        {
            typeNmae = transform.GetChild(0).GetComponent<Image>();
        }
        typeNmae.sprite = FGFResManager.Manager.getPXSprite(type, id);
        gameObject.SetActive(true);
    }
}
