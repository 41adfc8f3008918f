/*
 * Fills one role slot: the icon is taken from roleicon by profession, then the slot shows either
 * the name and level or the empty label.
 */
using UnityEngine;

public class RoleListNode : MonoBehaviour
{
    public string[] roleicon;
    public UISprite icon;
    public UILabel roleName;
    public UILabel lv;
    public UILabel empty;


    public void SetData(string playerName, int profession, int level)
    {
        // profession indexes roleicon directly and must be in range; LoginUIController uses 4 for
        // an empty slot.
        icon.spriteName = roleicon[profession];
        icon.MakePixelPerfect();
        if (profession != 4)
        {
            empty.gameObject.SetActiveRecursively(false);
            lv.gameObject.SetActiveRecursively(true);
            roleName.gameObject.SetActiveRecursively(true);
            roleName.text = playerName;
            // Example: level 12 shows "Lv 12".
            lv.text = string.Format("Lv {0:d}", level);
        }
        else
        {
            empty.gameObject.SetActiveRecursively(true);
            lv.gameObject.SetActiveRecursively(false);
            roleName.gameObject.SetActiveRecursively(false);
        }
	}

}
