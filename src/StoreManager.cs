using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

/// <summary>
/// ItemID is 1-based, because PurchaseVirtualItem reads VirtualItems[ItemID - 1]. ItemID 3 must
/// therefore be the third entry. Price is in gold.
/// </summary>
[Serializable()]
public class VirtualItem
{
    public string Name;
    public int ItemID;
    public string ItemKey;
    public int Price;
    public int AmountToGive;
    public Sprite Icon;
    public Button ItemButton;
}

/// <summary>
/// Price is a display string shown as is; nothing here parses it.
/// </summary>
[Serializable()]
public class CurrencyItem
{
    public string Name;
    public int ItemID;
    public string ItemKey;
    public string Price;
    public Sprite Icon;
    public Button ItemButton;
}

public class StoreManager : MonoBehaviour
{
    // Virtual items (in game, coins etc.)
    public VirtualItem[] VirtualItems;

    // Currency items used for IAP
    public CurrencyItem[] CurrencyItems;

    public GameObject[] MessageDialogue;

    public Text Coins;


    void Start()
    {
        InitializeStore();
        UpdateCoins();
    }

    /// <summary>
    /// Each button needs children named "Name", "Price" and "Icon" that carry a Text or Image.
    /// Otherwise Find returns null and setup throws.
    /// </summary>
    void InitializeStore()
    {

        // Loop through the virtual items and set the properties for each button
        // Attach a listener that will be called when the button is clicked
        for (int i = 0; i < VirtualItems.Length; ++i)
        {
            VirtualItems[i].ItemButton.transform.Find("Name").GetComponent<Text>().text = VirtualItems[i].Name;
            VirtualItems[i].ItemButton.transform.Find("Price").GetComponent<Text>().text = VirtualItems[i].Price.ToString();
            VirtualItems[i].ItemButton.transform.Find("Icon").GetComponent<Image>().sprite = VirtualItems[i].Icon;
            // Temp variable for closure
            int itemIndex = VirtualItems[i].ItemID;
            VirtualItems[i].ItemButton.onClick.AddListener(() => { PurchaseVirtualItem(itemIndex); });
        }

        // For the currency packs, set the name, price and icon
        // Attach a listener that will be called when the user clicks the button
        for (int i = 0; i < CurrencyItems.Length; ++i)
        {
            CurrencyItems[i].ItemButton.transform.Find("Name").GetComponent<Text>().text = CurrencyItems[i].Name;
            CurrencyItems[i].ItemButton.transform.Find("Price").GetComponent<Text>().text = CurrencyItems[i].Price;
            CurrencyItems[i].ItemButton.transform.Find("Icon").GetComponent<Image>().sprite = CurrencyItems[i].Icon;
            // Temp variables for closure
            int itemIndex = CurrencyItems[i].ItemID;
            CurrencyItems[i].ItemButton.onClick.AddListener(() => { PurchaseInAppItem(itemIndex); });
        }
    }

    /// <summary>
    /// MessageDialogue[0] is the success panel and [1] the not-enough-gold panel. Gold is deducted
    /// before the label is refreshed.
    /// </summary>
    public void PurchaseVirtualItem(int id)
    {
        if (CoinsCheck(VirtualItems[id - 1].Price))
        {
            PlayerPrefManager.SetGold(PlayerPrefManager.GetGold() - VirtualItems[id - 1].Price);
            MessageDialogue[0].SetActive(true);
            UpdateCoins();
        }
        else
        {
            MessageDialogue[1].SetActive(true);
        }
    }

    /// <summary>
    /// Only refreshes the coin label.
    /// </summary>
    public void PurchaseInAppItem(int id)
    {
        UpdateCoins();
    }


    /// <summary>
    /// Uses &gt;=, so a price equal to the balance passes and leaves 0 gold.
    /// </summary>
    private bool CoinsCheck(int amount)
    {
        if (PlayerPrefManager.GetGold() >= amount)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    // Updates the UI text label for the current amount of coins
    private void UpdateCoins()
    {
        Coins.text = PlayerPrefManager.GetGold().ToString();
    }

}
