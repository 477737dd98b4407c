/*
 * Helpers that map a shown item to its template data and an icon id to its sprite.
 */
using UnityEngine;
using com.galvolor.plat.model.show;

public class GameTools {
    public static FItemData getItemData(ShowItem item) {
        FItemData itemData = null;
        // Weapons and armour come from the FEquip table and are returned as FItemData; every other
        // type uses the FItemData table, keyed by tmplId.
        if (item.type == com.galvolor.plat.model.enums.ItemType.Weapon || item.type == com.galvolor.plat.model.enums.ItemType.Armor) {
            itemData = (FEquip)DataManage.Manage.getTable<FEquip>().getData(item.tmplId);
        } else {
            itemData = DataManage.Manage.getTable<FItemData>().getData(item.tmplId);
        }
        return itemData;
    }

    public static Sprite loadItemRes(int id) {
        // So 2500 loads from ItemRes/, while 1999 and 4000 load from Icon/.
        if (2000 <= id && id < 4000) {
            return ResourcesManage.Manage.loadAsset<Sprite>("ItemRes/", "itemres", id + "");
        } else {
            return ResourcesManage.Manage.loadAsset<Sprite>("Icon/", "icon", id + "");
        }
    }
}
