/*
 * Inspector-editable slot record: a name, its UI Image and two sprites.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class InventoryItem
{
    public string Name;
    public Image SlotImage;
    public Sprite image;
    public Sprite lockImage;
}
