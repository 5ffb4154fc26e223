/*
 * Checks the shop: browsing buses, buying buses and colours, money kept across runs, and moving
 * between the menu, the shop and the game. After Begin the money is 1500, which gives the values
 * asserted: bus 1 costs 1000 (500 left) and a colour costs 100 (1400 left).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void NextAndPrevBrowseTheBusesAndWrapAround()
    {
        Play.Begin();
        Play.Do("click Shop", "click Next");
        Assert.Equal(1, MagazinController.iterBus);
        Assert.NotNull(Play.Find("Bus1"));
        Assert.Null(Play.Find("Bus0"));
        // Two Prev clicks from bus 1 go to 0 and then wrap round to 2, which is saved as iterBus.
        Play.Do("click Prev", "click Prev");
        Assert.Equal(2, PlayerPrefs.GetInt("iterBus"));
        Assert.NotNull(Play.Find("Bus2"));
    }

    [Fact]
    public void BuyingABusChargesItsPriceAndOpensPlay()
    {
        Play.Begin();
        Play.Do("click Shop", "click Next", "click Buy");
        Assert.Equal("500", Play.Text("Money"));
        Assert.True(MagazinController.instance.purchases[1].isBought);
        Assert.Null(Play.Find("PanelBuy"));
        Assert.NotNull(Play.Find("Play"));
    }

    [Fact]
    public void BuyingAColourPaintsTheShopBus()
    {
        Play.Begin();
        Play.Do("click Shop", "click Color2");
        Purchase bus = MagazinController.instance.purchases[0];
        Assert.Equal("1400", Play.Text("Money"));
        Assert.Same(bus.colors[2], Play.Get<MeshRenderer>("Bus0").material);
        Assert.Equal("Bought", Play.Text("Color2"));
        Assert.Equal(2, PlayerPrefs.GetInt("Bus0_selectedColor"));
    }

    [Fact]
    public void TheShopShowsColoursAndPricesOfWhatIsNotBought()
    {
        Play.Begin();
        Play.Do("click Shop");
        Assert.Equal(new[] { "Bought", "Buy 100", "Buy 100" }, new[] { "Color0", "Color1", "Color2" }.Select(Play.Text));
        // A colour that is not bought has its button tinted, with Color1's green at 0.
        Assert.Equal(0, Play.Get<Image>("Color1").color.g);
        Play.Do("click Next");
        Assert.Equal("1000", Play.Text("Price"));
        Assert.Null(Play.Find("Play"));
    }

    [Fact]
    public void MoneyOutlivesTheRunRewardAddsAndWipeForgets()
    {
        Play.Begin();
        Play.Do("click Shop", "click Next", "click Buy");
        // Zeroing countMoney and restarting the host shows that the 500 comes back from
        // PlayerPrefs and that the bought bus still hides PanelBuy.
        MagazinController.countMoney = 0;
        Host.Start();
        Play.Do("click Shop");
        Assert.Equal("500", Play.Text("Money"));
        Assert.Null(Play.Find("PanelBuy"));
        Play.Do("send MagazinController Reward 100");
        Assert.Equal("600", Play.Text("Money"));
        Assert.Equal(600, PlayerPrefs.GetInt("money"));
        Play.Do("send MagazinController PlayerPrefsDelAll");
        // After PlayerPrefsDelAll the money key is gone, so GetInt returns the default of -1 that
        // it is given.
        Assert.Equal(-1, PlayerPrefs.GetInt("money", -1));
    }

    [Fact]
    public void PlayOpensTheGameBackTheMenuAndAQueuedShopOpensOnReturn()
    {
        Play.Begin();
        Play.Do("click Shop", "click Back");
        Assert.NotNull(Play.Find("Menu"));
        Assert.Null(Play.Find("Magazin"));
        // With loadShop set, Back opens the shop instead of the menu.
        MagazinController.loadShop = true;
        Play.Do("click Shop", "click Back");
        Assert.Null(Play.Find("Menu"));
        Assert.NotNull(Play.Find("Magazin"));
        Play.Do("click Play");
        Assert.Equal("game", Engine.scene);
    }

    [Fact]
    public void TheOldBusItemIsBoughtAndRemembered()
    {
        Play.Begin();
        // BusMagazin's Bought takes 700 from the 1500, and the bought flag is still set when the
        // shop is opened again.
        Play.Do("send BusMagazin Bought");
        Assert.Equal(800, MagazinController.countMoney);
        Play.Do("click Shop", "click Back");
        Assert.True(Play.Get<BusMagazin>("BusMagazin").bought);
    }

    [Fact]
    public void TheShopRefusesWhatCannotBePaidAndNeverChargesTwice()
    {
        Play.Begin();
        // Prev goes to bus 2, and Buy on it leaves both the money and its isBought flag unchanged.
        Play.Do("click Shop", "click Prev", "click Buy");
        Assert.Equal(1500, MagazinController.countMoney);
        Assert.False(MagazinController.instance.purchases[2].isBought);
        // Buying bus 1 leaves 500, the reward of 1000 brings it back to 1500, and BuyBus on the
        // bus already bought charges nothing.
        Play.Do("click Prev", "click Buy", "send MagazinController Reward 1000", "send MagazinController BuyBus");
        Assert.Equal(1500, MagazinController.countMoney);
        // The three clicks together cost 150 and leave Color1 selected.
        Play.Do("click Color1", "click Color0", "click Color1");
        Assert.Equal(1350, MagazinController.countMoney);
        Assert.Equal(1, MagazinController.instance.purchases[1].selectedColor);
    }
}
