/*
 * Drives the economy screens end to end: each test builds only the screens it needs with
 * EconomyScenes, advances frames, clicks named widgets and then checks the UI state name, widget
 * texts and item counts in ShooterData. The constructor resets the video-ads singleton and clears
 * the recorded platform purchases, so the purchase list holds only what the current test requests.
 * State reads the UI manager's current state name, and Log joins the captured log into the failure
 * message of state checks. Most clicks are followed by thirty frames so the screen transition has
 * run before anything is asserted.
 */
using System.Linq;
using System.Reflection;
using Jalrinor.Cs;
using Jalrinor.Events;
using UnityEngine;
using Xunit;
using static EconomyScenes;

public class EconomyTests : Scene
{
    readonly ShooterData data = ShooterData.Instance;

    public EconomyTests()
    {
        Fresh(typeof(Singleton<ShooterVideoAds>));
        Platform.purchases.Clear();
    }

    int Count(string id) { return data.GetItemInfo(id).count; }

    static string State { get { return ShooterUIManager.Instance.currentStateName; } }

    string Log() { return string.Join("\n", log); }

    [Fact]
    public void APackageIsPaidInItsCurrencyAndItsRewardsAreGrantedShownAndToasted()
    {
        GameObject ui = Scenes.MainMenu();
        Shop(ui);
        Frames(30);
        Click("mainmenu_01_btn03");
        Frames(30);
        // The assault tab lists three weapons, read from each row's name label.
        Assert.Equal(new[] { "M4 Carbine", "MG Heavy", "AK Assault" }, GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter").views.Select(v => Child<UILabel>(v, "special_item_nubA1").text));
        Click("special_01_btnshop");
        Frames(30);
        // Buying the first package costs 30 of item01 and grants 2000 of item02, WeaponInfo_03 and
        // one more reward, opening the five-reward dialog.
        UICamera.Click(Child(GameObjectPool.Instance.FindComponent<ShopAdapter>("ShopAdapter").views[0], "special_item_btn10"));
        Frames(30);
        Assert.True("STATE_CHEST_REWARD5" == State, Log());
        Assert.Equal(50 - 30, Count("item01"));
        Assert.Equal(3000 + 2000, Count("item02"));
        Assert.True(data.GetWeaponInfo("WeaponInfo_03").isOwned);
        Assert.Equal(1, GameContext.Instance.st_weapon_owned);
        var rewards = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter5").views;
        // Each reward row shows its count prefixed with x.
        Assert.Equal(new[] { "x2000", "x3", "x1" }, rewards.Select(v => Child<UILabel>(v, "chestreward_count").text));
        Assert.Equal("Purchase Succeeded", GameObjectPool.Instance.FindComponent<UILabel>("toast_label").text);
        // Closing the reward dialog returns to the shop.
        Click("chestreward5_dialog_btn01");
        Frames(30);
        Assert.Equal("STATE_SHOP", State);
    }

    [Fact]
    public void BuyingWithoutEnoughCashOpensTheCashScreen()
    {
        GameObject ui = Scenes.MainMenu();
        Shop(ui);
        Wallet(ui);
        Frames(30);
        Click("mainmenu_01_btn03");
        Frames(30);
        Click("special_01_btnshop");
        Frames(30);
        // The second package costs more item01 than the 50 held, so nothing is spent or granted
        // and the cash screen opens instead.
        UICamera.Click(Child(GameObjectPool.Instance.FindComponent<ShopAdapter>("ShopAdapter").views[1], "special_item_btn10"));
        Frames(30);
        Assert.True("STATE_CASH" == State, Log());
        Assert.Equal(50, Count("item01"));
        Assert.Equal(0, Count("package_02"));
    }

    [Fact]
    public void AChestOpensForItsPriceShowsTheDrawnRewardAndTheBackButtonsReturnToTheShop()
    {
        Shop(Scenes.MainMenu());
        Frames(30);
        Click("mainmenu_01_btn03");
        Frames(30);
        Click("special_01_btnchest");
        GameObject open = Child(GameObjectPool.Instance.FindComponent<ChestAdapter>("ChestAdapter").views[0], "chest_item_btn01");
        // The opening dialog is shown twice: the first time it is closed, the second time
        // confirmed, and only one price is taken.
        for (int i = 0; i < 2; i++)
        {
            UICamera.Click(open);
            Frames(30);
            Assert.Equal("STATE_CHEST_OPEN1", State);
            // The 1000 on the confirm button is the price later taken from item02.
            Assert.Equal("1000", GameObjectPool.Instance.FindComponent<UILabel>("ChestOpen1TipsDialog.positiveLabel").text);
            Click(i == 0 ? "ChestOpen1TipsDialog.closeBtn" : "ChestOpen1TipsDialog.positiveBtn");
            Frames(30);
        }
        Assert.Equal("STATE_CHEST_REWARD1", State);
        Assert.Equal(3000 - 1000, Count("item02"));
        var adapter = GameObjectPool.Instance.FindComponent<ChestRewardAdapter>("ChestRewardAdapter1");
        // Single asserts that one opening draws exactly one reward, and the count check expects
        // the drawn item to have started at zero.
        var reward = adapter.Items.Single();
        Assert.Equal(reward.rewardCount, Count(reward.ItemInfo_ID));
        Assert.Equal("x" + reward.rewardCount, Child<UILabel>(adapter.views[0], "chestreward_count").text);
        Click("chestreward1_dialog_btn01");
        Frames(30);
        Assert.Equal("STATE_SHOP", State);
    }

    [Fact]
    public void GoldComesOnlyWithThePurchaseCallbackAndCashFromTheVideoOnlyOnceItCompletes()
    {
        GameObject ui = Scenes.MainMenu();
        GameObject panel = Wallet(ui);
        // The wallet panel gets a close button here so the test can leave the gold screen.
        Scenes.Button("shop_01_close01", panel);
        var sdk = RobotManager.UnityHandler.Instance;
        // Reports a fetched video before any screen opens.
        sdk.VideoFetchCompleted("");
        Frames(30);
        Click("mainmenu_01_frame21");
        Frames(30);
        Assert.Equal("STATE_GOLD", State);
        // The second row; because both adapters share one views list, the same row is read again
        // on the cash screen.
        GameObject second = ui.GetComponent<GoldsAdapter>().views[1];
        Assert.Equal("28000", Child<UILabel>(second, "shop_01_nub12").text);
        UICamera.Click(Child(second, "shop_01_btn10"));
        Frames(30);
        // The click only records product 7 with the platform; item02 changes only when
        // PurchaseSuccess("7") arrives.
        Assert.Equal(new[] { 7 }, Platform.purchases);
        Assert.Equal(3000, Count("item02"));
        sdk.PurchaseSuccess("7");
        Assert.Equal(3000 + 28000, Count("item02"));
        Assert.True(GameContext.Instance.st_purchase_gold_first);
        Click("shop_01_close01");
        Frames(30);
        Click("mainmenu_01_frame22");
        Frames(30);
        Assert.Equal("STATE_CASH", State);
        Assert.Equal("280", Child<UILabel>(second, "shop_01_nub12").text);
        Click("shop_video_btn");
        // The video click must not leave a stack trace from AbsVideoAds in the log.
        Assert.DoesNotContain(log, l => l.Contains("at AbsVideoAds"));
        Assert.Equal(50, Count("item01"));
        sdk.VideoCompleted("");
        // Only the completion callback grants the 2 of item01.
        Assert.Equal(50 + 2, Count("item01"));
    }

    [Fact]
    public void EnergyShowsCountAndCountdownAndIsRefilledOrDoubledOnceForItsPrice()
    {
        GameObject ui = Scenes.MainMenu();
        EnergyAdapter energy = Energy(ui).GetComponentInChildren<EnergyAdapter>(true);
        Frames(30);
        Click("mainmenu_01_frame20");
        Frames(30);
        Assert.Equal("STATE_MAIN", State);
        // At full energy the button toasts and the main state stays.
        Assert.Equal("Full Of Energy", GameObjectPool.Instance.FindComponent<UILabel>("toast_label").text);
        SingletonScript<EnergyManager>.Instance.CostEnergy(5);
        // Raises item01 from 50 to 150 so both energy purchases can be paid.
        data.UpdateItemInfo("Test", "item01", 100);
        Click("mainmenu_01_frame20");
        Frames(30);
        Assert.Equal("STATE_ENERGY", State);
        // After spending 5 the screen shows 25/30 and a countdown under ten minutes.
        Assert.Equal("25/30", energy.countWithTime.text);
        Assert.True(energy.time.enabled);
        Assert.StartsWith("00:09:", energy.time.text);
        Click("EnergyBuyAdapter.extraSlotBtn");
        Click("EnergyBuyAdapter.extraSlotBtn");
        // Two extra-slot purchases cost 60 in total and raise the cap to 60: 150 − 60 = 90 left.
        Assert.Equal(150 - 60, Count("item01"));
        Assert.Equal(60, data.GetEnergyInfo().count_limit);
        Click("EnergyBuyAdapter.fullEnergyBtn");
        Frames(30);
        // The refill costs 10 more, fills to the new cap of 60, clears the energy timer and
        // returns to the main state.
        Assert.Equal(150 - 60 - 10, Count("item01"));
        Assert.Equal("60/60", energy.count.text);
        Assert.Equal(60, Count("item03"));
        Assert.Null(BgTimer.Instance.GetItem("ENERGY"));
        Assert.Equal("STATE_MAIN", State);
    }

    [Fact]
    public void PayFreeAndCollectionSpinsGrantWhatTheWheelStopsOnAndTheDialogShows()
    {
        Transform wheel = Slyder(Scenes.MainMenu()).transform;
        // One of each card, so the collection spin can be paid for.
        foreach (string card in new[] { "card01", "card02", "card03", "card04" }) data.UpdateItemInfo("Test", card, 1);
        Frames(30);
        Click("mainmenu_01_btn02");
        Frames(30);
        // Pay, free and collection spins use reward tables 03, 04 and 05 in that order.
        string[] keys = { "RewardKey_03", "RewardKey_04", "RewardKey_05" }, spins = { "payRollBtn", "freeRollBtn", "collectionRollBtn" };
        for (int i = 0; i < 3; i++)
        {
            var before = data.SelectAll<Jalrinor.Excel.ItemInfo>().ToDictionary(item => item.ID, item => item.count);
            Click("UISlyder." + spins[i]);
            // Waits up to 900 frames for the wheel to stop and the reward state to appear.
            for (int f = 0; f < 900 && State != "STATE_REWARD"; f++) Frames(1);
            Frames(30);
            Assert.True("STATE_REWARD" == State, Log());
            var rewards = data.GetRewardInfos(keys[i]);
            // Finds the won slot by matching the dialog's sprite name to the end of each reward
            // item's icon.
            int slot = rewards.FindIndex(r => data.GetItemInfo(r.ItemInfo_ID).icon.EndsWith(GameObjectPool.Instance.FindComponent<UISprite>("RewardDialog.positiveSprite").spriteName));
            string id = rewards[slot].ItemInfo_ID, paid = new[] { "item02", "free_roll", "card01" }[i];
            // The label's first character is dropped before parsing; the pay spin costs 500 of
            // item02, the others 1 free_roll or 1 card01.
            int shown = int.Parse(GameObjectPool.Instance.FindComponent<UILabel>("RewardDialog.contentLabel").text.Substring(1)), cost = i == 0 ? 500 : 1;
            // When the won item is the currency paid, both changes land on one count; a pay spin
            // winning 1000 of item02 expects before + 1000 − 500.
            Assert.Equal(before[id] + shown - (id == paid ? cost : 0), Count(id));
            Assert.Equal(before[paid] - cost + (id == paid ? shown : 0), Count(paid));
            // Slot centres sit 45° apart starting at 22.5° (slot 1 at 67.5°), so the wheel must
            // stop within half a slot of the won one.
            Assert.InRange(Mathf.DeltaAngle(wheel.localEulerAngles.z, (2 * slot + 1) * 22.5f), -22.5f, 22.5f);
            Click("RewardDialog.positiveBtn");
            Frames(30);
            Assert.Equal("STATE_SLYDER", State);
        }
        // card04, given 1 before the spins, ends at 0, and the spin statistic counts all three
        // spins.
        Assert.Equal(new[] { 0, 3 }, new[] { Count("card04"), GameContext.Instance.st_lottery_spin });
        BgTimer.BgTimerItem freeRoll = BgTimer.Instance.GetItem("FREE_ROLL");
        // The free spin started a FREE_ROLL timer about twelve hours long.
        Assert.InRange((freeRoll.time - System.DateTime.UtcNow).TotalHours, 11.9, 12);
        freeRoll.time = System.DateTime.UtcNow;
        Frames(30);
        // Moving the timer to now grants one free_roll and removes the timer.
        Assert.Equal(1, Count("free_roll"));
        Assert.Null(BgTimer.Instance.GetItem("FREE_ROLL"));
    }

    [Fact]
    public void ASpecialSaleShowsBothPricesAndItsCountdownAndBuyingEquipsTheWeaponAndEndsIt()
    {
        SpecialSaleAdapter sale = SpecialSale(Scenes.MainMenu());
        SingletonScript<WeaponAssembler>.Instance.AddSpecialSale(data.GetWeaponInfo("WeaponInfo_03"));
        GameObject badge = GameObjectPool.Instance.Find("special_icon");
        Frames(30);
        // Adding the sale turns on the main menu's special icon.
        Assert.True(badge.activeSelf);
        Click("mainmenu_01_special_01");
        Frames(30);
        Assert.Equal("STATE_SPECIALSALE", State);
        Assert.Equal(new[] { "3000", "2000" }, new[] { sale.priceBefore.text, sale.priceAfter.text });
        // The countdown starts just under 24 hours.
        Assert.StartsWith("Time Left:\n23:59:", sale.time.text);
        Click("SpecialSaleAdapter.buy");
        Frames(30);
        // Buying takes 2000 of item02, owns and equips the weapon, ends the sale, returns to the
        // main state and hides the badge.
        Assert.Equal(3000 - 2000, Count("item02"));
        Assert.Equal("WeaponInfo_03", GameContext.Instance.player_weapon1);
        Assert.True(data.GetWeaponInfo("WeaponInfo_03").isOwned);
        Assert.Null(data.GetSpecialSaleWeapon());
        Assert.Equal("STATE_MAIN", State);
        Assert.False(badge.activeSelf);
    }

    [Fact]
    public void APartUpgradePaysItsPriceOrOptionPriceAndATimedOneCompletesWhenDueOrNowForTheQuickPrice()
    {
        WeaponGoList list = Weapons(Scenes.MainMenu());
        var weapon = data.GetWeaponInfo("WeaponInfo_01");
        Frames(30);
        Click("mainmenu_01_btn05");
        Frames(30);
        Assert.Equal("STATE_WEAPON", State);
        Assert.Equal(new[] { "WeaponInfo_01", "WeaponInfo_03", "WeaponInfo_05" }, list.items.Select(w => w.ID));
        Assert.Same(weapon, list.GetCurrent());
        // The power label's red channel must equal 246/255 to three decimal places.
        Assert.Equal(246f / 255, list.power.color.r, 3);
        UICamera.Click(Child(GameObjectPool.Instance.Find("weapon_01_panel51"), "weapon_01_btn31"));
        Frames(30);
        Assert.Equal("PART_ATT", list.currentPart);
        // Attack shows as 40+6 and its second bar fills to 46 of 300.
        Assert.Equal("40+6", list.attView.valueLabel.text);
        Assert.Equal(46f / 300, list.attView.prg2.fillAmount);
        Assert.Equal("5/1", list.levelUpLabel.text);
        Click("weapon_01_btn10");
        Frames(30);
        Click("weapon_01_btn10option");
        Frames(30);
        // The two clicks raise dmgLevel to 2, spend one part_frag_att (5 → 4) and 2 × 200 of
        // item02 (3000 → 2600).
        Assert.Equal(new[] { 2, 5 - 1, 3000 - 2 * 200 }, new[] { weapon.dmgLevel, Count("part_frag_att"), Count("item02") });
        foreach (string part in new[] { "PART_CRI", "PART_RLD" })
        {
            // The tag has the form weapon-part-level; PART_CRI is due in a minute and is finished
            // early with the quick button, while PART_RLD is due now and finishes on its own.
            var timer = new BgTimer.BgTimerItem { session = "WEAPON_UPDATE", time = System.DateTime.UtcNow.AddMinutes(part == "PART_CRI" ? 1 : 0), tag = "WeaponInfo_01-" + part + "-1" };
            BgTimer.Instance.Add(timer);
            if (part == "PART_CRI") Click("weapon_01_btn11");
            Frames(30);
            Assert.Null(BgTimer.Instance.GetItem("WEAPON_UPDATE"));
        }
        // Both parts reach level 1 and only the quick delivery spent item01, 5 of it.
        Assert.Equal(new[] { 1, 1, 50 - 5 }, new[] { weapon.criLevel, weapon.rldLevel, Count("item01") });
    }

    [Fact]
    public void AnOptionUpgradeOrQuickDeliveryWithoutEnoughOpensTheGoldOrCashScreen()
    {
        GameObject ui = Scenes.MainMenu();
        Weapons(ui);
        Scenes.Button("shop_01_close01", Wallet(ui));
        // Empties item01 and item02 so neither the option upgrade nor the quick delivery can be
        // paid.
        data.UpdateItemInfo("Test", "item01", -50);
        data.UpdateItemInfo("Test", "item02", -3000);
        BgTimer.Instance.Add(new BgTimer.BgTimerItem { session = "WEAPON_UPDATE", time = System.DateTime.UtcNow.AddMinutes(1), tag = "WeaponInfo_01-PART_CRI-1" });
        Frames(30);
        Click("mainmenu_01_btn05");
        Frames(30);
        UICamera.Click(Child(GameObjectPool.Instance.Find("weapon_01_panel51"), "weapon_01_btn31"));
        Frames(30);
        // The option upgrade leads to the gold screen and the quick delivery to the cash screen;
        // the added close button returns to the weapon screen each time.
        foreach (var (button, screen) in new[] { ("weapon_01_btn10option", "STATE_GOLD"), ("weapon_01_btn11", "STATE_CASH") })
        {
            Click(button);
            Frames(30);
            Assert.True(screen == State, Log());
            Click("shop_01_close01");
            Frames(30);
            Assert.Equal("STATE_WEAPON", State);
        }
        // Nothing was upgraded and the pending timer is still there.
        Assert.Equal(0, data.GetWeaponInfo("WeaponInfo_01").dmgLevel);
        Assert.NotNull(BgTimer.Instance.GetItem("WEAPON_UPDATE"));
    }

    [Fact]
    public void AWeaponIsForSaleFromItsLevelOrUnlockedEarlyForItsPriceAndEquippedByType()
    {
        WeaponGoList list = Weapons(Scenes.MainMenu());
        // At level 3 WeaponInfo_03 is on sale rather than locked.
        GameContext.Instance.player_level = 3;
        data.UpdateItemInfo("Test", "item01", 100);
        Frames(30);
        Click("mainmenu_01_btn05");
        Frames(30);
        Click("weapon_01_btn51");
        Frames(30);
        Assert.Equal("WeaponInfo_03", list.GetCurrent().ID);
        Assert.Equal(new[] { true, false }, new[] { list.buyGo.activeSelf, list.lockedGo.activeSelf });
        Assert.Equal("3000", list.buyLabel.text);
        UICamera.Click(list.buyBtn.gameObject);
        Frames(30);
        // Its price of 3000 takes all the item02 held.
        Assert.Equal(0, Count("item02"));
        Assert.Equal("WeaponInfo_03", GameContext.Instance.player_weapon1);
        Click("weapon_01_btn51");
        Frames(30);
        // WeaponInfo_05 is locked until level 6 and shows 0 of 20 parts.
        Assert.Equal(new[] { "Lv.6", "0/20" }, new[] { list.lockedLabel.text, list.partLabel.text });
        UICamera.Click(list.unlockBtn.gameObject);
        Frames(30);
        Assert.Equal("STATE_UNLOCK", State);
        Click("UnlockDialog.positiveBtn");
        Frames(30);
        Assert.Equal("STATE_WEAPON", State);
        // Unlocking early costs 80 of the 150 item01 and equips the weapon.
        Assert.Equal(150 - 80, Count("item01"));
        Assert.True(data.GetWeaponInfo("WeaponInfo_05").isOwned);
        Assert.Equal("WeaponInfo_05", GameContext.Instance.player_weapon1);
        Click("weapon_01_btn51");
        Frames(30);
        UICamera.Click(list.equipBtn.gameObject);
        // Equipping the next weapon, WeaponInfo_01, takes effect in the same click without waiting
        // frames.
        Assert.Equal("WeaponInfo_01", GameContext.Instance.player_weapon1);
    }

    [Fact]
    public void TheWeaponScreenShowsASpecialSaleUntilItsTimerEnds()
    {
        WeaponGoList list = Weapons(Scenes.MainMenu());
        Frames(30); // the list hears the timer before the assembler, made on first use, that ends the sale
        BgTimer.BgTimerItem sale = SingletonScript<WeaponAssembler>.Instance.AddSpecialSale(data.GetWeaponInfo("WeaponInfo_03"));
        Click("mainmenu_01_btn05");
        Frames(30);
        Click("weapon_01_btn51");
        Frames(30);
        Assert.Equal(new[] { true, false }, new[] { list.specialSaleGo.activeSelf, list.buyGo.activeSelf });
        // Making the sale timer due now switches the same weapon back to the normal buy view.
        sale.time = System.DateTime.UtcNow;
        Frames(30);
        Assert.Equal("WeaponInfo_03", list.GetCurrent().ID);
        Assert.Equal(new[] { false, true }, new[] { list.specialSaleGo.activeSelf, list.buyGo.activeSelf });
    }

    [Fact]
    public void AWeaponWhosePackIsNotDownloadedDownloadsItFirst()
    {
        WeaponGoList list = Weapons(Scenes.MainMenu());
        string pack = System.IO.Path.Combine(Application.persistentDataPath, "weapon03.unity3d");
        // A 2048-byte local file, addressed by a file URI, serves as the weapon's download URL.
        System.IO.File.WriteAllBytes(pack, new byte[2048]);
        string url = data.GetWeaponInfo("WeaponInfo_03").download_url = new System.Uri(pack).AbsoluteUri;
        Frames(30);
        Click("mainmenu_01_btn05");
        Frames(30);
        Click("weapon_01_btn51");
        Assert.True(list.downloadProgressGo.activeSelf);
        // Polls up to 300 frames, sleeping 5 ms each, until the weapon's downloader is gone.
        for (int i = 0; i < 300 && Jalrinor.Net.DownloadManager.Instance.GetDownloader("WeaponInfo_03") != null; i++) { Frames(1); System.Threading.Thread.Sleep(5); }
        Frames(2);
        Assert.True(Jalrinor.Net.DownloadManager.Exists(url));
        // 2048 bytes display as 2.0KB of 2.0KB.
        Assert.Equal("2.0KB/2.0KB", list.downloadProgressLabel.text);
        // The finished download also writes this analytics line to the log.
        Assert.Contains("[Flurry] Download_Weapon id=WeaponInfo_03,install_day=0", log);
        Assert.False(list.downloadProgressGo.activeSelf);
    }
}
