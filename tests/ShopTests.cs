/*
 * Checks the gun shop, the squad screen, the gold-for-money shop and the store against saved money
 * and gold. Each test seeds PlayerPrefManager, builds a screen through Scenes, then presses its
 * buttons. It reads back both the saved values and the labels, because a purchase must update
 * both. Browsing left and right changes the shown item, its price label and the lock, while buying
 * and selecting write the saved values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Fresh
{
    [Fact]
    public void GunShopOpensOnTheSavedGunBuysAnotherWithMoneyAndEquipsTheBrowsedOne()
    {
        // Saved gun 1 opens on guns[1], already owned: the price reads "Purchased" and its lock is
        // hidden.
        PlayerPrefManager.SetCurrentGun(1);
        PlayerPrefManager.SetMoney(5000);
        var shop = Scenes.GunShop();
        Assert.True(shop.guns[1].m_Gun.activeSelf);
        Assert.Equal(("Purchased", "Rifle", 40f), (shop.price.text, shop.GunSpec.GunName.text, shop.GunSpec.Damage.value));
        Assert.False(shop.m_Lock.gameObject.activeSelf);
        Assert.Equal(CurrentSide.mid, shop.guns[1].m_Gun.GetComponent<MoveLeftToRight>().CurrentSide);

        // RightFun moves to gun 2, priced 4000, locked and with the buy button shown; after one
        // second it has turned to 30 degrees.
        shop.RightFun();
        Assert.Equal("4000", shop.price.text);
        Assert.True(shop.m_Lock.gameObject.activeSelf && shop.buyButton.activeSelf);
        Engine.Run(1);
        Assert.Equal(30f, shop.guns[2].m_Gun.transform.localEulerAngles.y, 0);
        // Buying with 5000 leaves 1000, unlocks gun 2 and makes it the current gun.
        shop.BuyButton();
        Assert.Equal((1000, 1, 2), (PlayerPrefManager.GetMoney(), PlayerPrefManager.GetGunsLock("2"), PlayerPrefManager.GetCurrentGun()));
        Assert.Equal(("Purchased", "1000"), (shop.price.text, shop.money.text));
        shop.LeftFun();
        // Going back and selecting equips gun 1 in both the saved value and BusSelection.
        shop.SelectGun();
        Assert.Equal((1, 1, "EQUIPIED"), (PlayerPrefManager.GetCurrentGun(), BusSelection.CurrentGun, shop.price.text));
    }

    [Fact]
    public void GunShopWrapsBothWaysAndWithoutMoneyShowsThePrice()
    {
        var shop = Scenes.GunShop();
        // From the default gun 0, left wraps to the last gun, 2, and right wraps back to 0.
        shop.LeftFun();
        Assert.Equal(2, BusSelection.CurrentGun);
        Assert.Equal(new[] { false, false, true }, shop.guns.Select(g => g.m_Gun.activeSelf));
        shop.RightFun();
        Assert.Equal(0, BusSelection.CurrentGun);

        // Without money, buying gun 1 opens the no-cash panel showing the 2000 needed, and the gun
        // stays locked.
        shop.GunClick(1);
        Assert.Equal("2000", shop.price.text);
        shop.BuyButton();
        Assert.True(shop.nocashPanal.activeSelf);
        Assert.Equal("2000", shop.requiredmoney.text);
        Assert.Equal(0, PlayerPrefManager.GetGunsLock("1"));
    }

    [Fact]
    public void SquadShowsTheCompanionsLockTurnsTheStandHiresWithMoneyAndSelectsOnlyAnOwnedOne()
    {
        // The squad scene is loaded first, so a refused selection can be seen leaving it active.
        SceneManager.LoadScene("8 - SquadSelection");
        Engine.Frame(OneFrame);
        var squad = Scenes.Squad();
        Assert.Equal("1000", squad.price.text);
        Assert.True(squad.lockImage.activeSelf && squad.buyButton.activeSelf);

        // RightFun shows companion 2, priced 2000, and hides the arrows while the stand turns to
        // 120 degrees over about a second.
        squad.RightFun();
        Assert.Equal("2000", squad.price.text);
        Assert.Equal(new[] { false, true, false }, squad.specs.Select(s => s.activeSelf));
        Assert.False(squad.leftBtn.activeSelf || squad.rightBtn.activeSelf);
        Engine.Run(1.1f);
        Assert.Equal(120f, squad.cylender.transform.localEulerAngles.y, 1);
        Assert.True(squad.leftBtn.activeSelf && squad.rightBtn.activeSelf);
        Engine.Run(0.3f);
        // Shortly after that the companions settle at scales 1.1 and 1.2.
        Assert.Equal((1.1f, 1.2f), (squad.InsideCompanion[0].transform.localScale.x, squad.InsideCompanion[1].transform.localScale.x));

        // Two steps left wrap to the third companion, priced 3000; 2999 is one short, so buying
        // opens the no-money panel and selecting does not leave the scene.
        squad.LeftFun();
        squad.LeftFun();
        Assert.Equal("3000", squad.price.text);
        PlayerPrefManager.SetMoney(2999);
        squad.BuyButton();
        Assert.True(squad.NoInterComPanal.activeSelf);
        Assert.Equal(2999, PlayerPrefManager.GetMoney());
        Assert.True(squad.lockImage.activeSelf);
        squad.SelectVehicle();
        Engine.Frame(OneFrame);
        Assert.Equal("8 - SquadSelection", SceneManager.GetActiveScene().name);
        // With 3500 the purchase leaves 500 and marks the companion owned, and selecting now loads
        // Level 0.
        PlayerPrefManager.SetMoney(3500);
        squad.BuyButton();
        Assert.Equal((500, "500", "Owned"), (PlayerPrefManager.GetMoney(), squad.money.text, squad.price.text));
        Assert.False(squad.lockImage.activeSelf || squad.buyButton.activeSelf);
        squad.SelectVehicle();
        Engine.Frame(OneFrame);
        Assert.Equal("Level 0", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShopTradesFiftyGoldForFifteenThousandMoney()
    {
        // Fifty gold buys 15000 money, so 60 less 50 leaves 10 gold.
        PlayerPrefManager.SetGold(60);
        var shop = Scenes.Shop();
        Engine.Frame(OneFrame);
        Assert.Equal("60", shop.gold.text);

        shop.BuyMoney(50);
        Assert.Equal((10, 15000), Purse);
        Assert.Equal(("10", "15000"), (shop.gold.text, shop.money.text));
    }

    [Fact]
    public void ShopBundlesAndTheInsufficientGoldDialog()
    {
        PlayerPrefManager.SetGold(450);
        var shop = Scenes.Shop();
        Engine.Frame(OneFrame);
        // The 150 and 300 purchases use up all 450 gold and give 135000 money in total.
        shop.BuyMoney(150);
        shop.BuyMoney(300);
        Assert.Equal((0, 135000), Purse);

        var dialog = shop.DailogItem;
        // With no gold left, a further purchase opens the dialog; the call with 100 also opens it
        // even with 500 gold, and it changes nothing.
        shop.BuyMoney(50);
        Assert.True(dialog.DailogBox.activeSelf);
        Assert.Equal(("Not enough gold", "Get more gold first."), (dialog.HeadLine.text, dialog.Description.text));
        dialog.ExitDailog.onClick.Invoke();
        Assert.False(dialog.DailogBox.activeSelf);
        PlayerPrefManager.SetGold(500);
        shop.BuyMoney(100);
        Assert.True(dialog.DailogBox.activeSelf);
        Assert.Equal((500, 135000), Purse);
    }

    /// <summary>
    /// Reads the text of a named child of a store button.
    /// </summary>
    static string Part(Button button, string part) => button.transform.Find(part).GetComponent<Text>().text;

    [Fact]
    public void StoreLabelsItsButtonsAndSellsItemsForGoldUpToTheBalance()
    {
        PlayerPrefManager.SetGold(30);
        var store = Scenes.Store();
        Engine.Frame(OneFrame);
        // The first virtual item is labelled Ammo at 20 gold, and the first currency item shows a
        // real-money price.
        var ammo = store.VirtualItems[0].ItemButton;
        Assert.Equal(("Ammo", "20", "$0.99", "30"), (Part(ammo, "Name"), Part(ammo, "Price"), Part(store.CurrencyItems[0].ItemButton, "Price"), store.Coins.text));
        Assert.Same(store.VirtualItems[0].Icon, ammo.transform.Find("Icon").GetComponent<Image>().sprite);

        // At 20 gold, 30 leaves 10 and shows the first message; a second try with 10 shows the
        // other message and keeps the gold.
        ammo.onClick.Invoke();
        Assert.True(store.MessageDialogue[0].activeSelf);
        Assert.Equal("10", store.Coins.text);
        ammo.onClick.Invoke();
        Assert.True(store.MessageDialogue[1].activeSelf);
        Assert.Equal(10, PlayerPrefManager.GetGold());
        // The second virtual item brings gold from 10 to 0.
        store.VirtualItems[1].ItemButton.onClick.Invoke();
        Assert.Equal(0, PlayerPrefManager.GetGold());
        // A currency item leaves the gold label unchanged.
        PlayerPrefManager.SetGold(99);
        store.CurrencyItems[0].ItemButton.onClick.Invoke();
        Assert.Equal("99", store.Coins.text);
    }
}
