/*
 * Drives the main-menu side screens in scenes built from the DailyScenes helpers. Each test calls
 * Scenes.MainMenu and adds the panels, buttons, badges and list rows a screen reads. It lets
 * frames pass so those components start, then clicks, presses Escape or sets saved values. It
 * asserts on the UI state name, panel visibility, saved item counts and the captured log. The
 * constructor calls Fresh on the daily bonus and challenge singletons, and Dispose puts the static
 * platform flags back.
 */
using System.Linq;
using Jalrinor.Achievements;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using UnityEngine;
using Xunit;

/// <summary>Daily reward and challenges, achievements, cards, settings, quit, credit, rate, dialogs and badges, from the main menu.</summary>
public class DailyTests : Scene
{
    // The bonus days and challenges go with the scene.
    public DailyTests()
    {
        Fresh(typeof(ShooterDailyBonus));
        Fresh(typeof(Singleton<DailyChallengeManager>));
    }

    /// <summary>
    /// Two tests change these static flags, so they are restored before the base teardown;
    /// otherwise the next test would start offline or with an exit ad loaded.
    /// </summary>
    public override void Dispose()
    {
        Platform.networkUp = true;
        Platform.exitAdLoaded = false;
        base.Dispose();
    }

    static int Count(string id) { return ShooterData.Instance.GetItemInfo(id).count; }
    static GameObject Find(string name) { return GameObjectPool.Instance.Find(name); }
    static string State { get { return ShooterUIManager.Instance.currentStateName; } }
    /// <summary>
    /// Waiting thirty frames after a click lets state changes and tweens settle before a check;
    /// Escape waits forty.
    /// </summary>
    static void Click(string name) { UICamera.Click(Find(name)); Frames(30); }
    static void Escape() { Input.PressKey(KeyCode.Escape); Frames(40); }

    [Fact]
    public void DailyRewardOpensByItselfGrantsAnAvailableDayOnceAndDaySevenDraws()
    {
        var ui = Scenes.MainMenu();
        // Tutorials are turned off before any frame runs, because the test expects the daily
        // reward state to open by itself from the main menu.
        GameContext.Instance.tutorials_all = false;
        var main = Find("mainmenu_01panel");
        var badge = DailyScenes.Badge<DailyRewardCount>("DailyRewardCount", main);
        var panel = Scenes.Panel("dailyreward_01panel", ui);
        Scenes.Button("dailyreward_01_close01", panel);
        Scenes.Button("mainmenu_01_btn12", main);
        // The one row is the template the adapter copies; seven active copies mean one view per
        // day of the week.
        var days = DailyScenes.List<DailyRewardAdapter>(ui, DailyScenes.Row(panel, "dailyreward_01_txt102 dailyreward_01_nub12 dailyreward_01_txt103 dailyreward_01_txt104",
            "dailyreward_01_item01 dailyreward_01_item02 dailyreward_01_item03 dailyreward_01_btn01 dailyreward_01_btn02"));
        var ballon = DailyScenes.Balloon();
        // collect(i) reads the collect button sprite of day i; its enabled flag tells whether that
        // day can be claimed.
        System.Func<int, UISprite> collect = i => days.GetViewComponent<UISprite>(days.views[i], "dailyreward_01_btn01");
        int gold = Count("item02");
        Assert.True(ShooterDailyBonus.Instance.IsAvailable());
        Frames(30);
        Assert.Equal("STATE_DAILYREWARD", State);
        Assert.Equal(7, days.views.Count(v => v.activeSelf));
        // On fresh bonus data only the first day is claimable.
        Assert.Equal(new[] { true, false, false, false, false, false, false }, Enumerable.Range(0, 7).Select(i => collect(i).enabled));
        Assert.Equal("1", badge.text.text);
        // Clicking twice checks that a day pays only once: gold must rise by 500, not 1000.
        UICamera.Click(collect(0).gameObject);
        UICamera.Click(collect(0).gameObject);
        Frames(1);
        Assert.Equal(gold + 500, Count("item02"));
        Assert.True(ballon.go.activeSelf);
        Assert.Equal("x500", ballon.contentLabel.text);
        Assert.False(badge.us.enabled);
        Assert.Equal(AbsDailyBonusEvent.DailyState.COMPLETE, ShooterDailyBonus.Instance.GetDailyState(0));
        // A hundred frames later the reward balloon has hidden again.
        Frames(100);
        Assert.False(ballon.go.activeSelf);

        // Day seven draws one of these three prizes, so every count is recorded before the draw.
        string[] prizes = { "item01", "SkillInfo_03", "Fragment2" };
        var before = prizes.Select(Count).ToArray();
        // Day seven is forced available and the adapter is reset so the rows redraw and its button
        // becomes clickable.
        ShooterDailyBonus.Instance.SetDailyState(6, AbsDailyBonusEvent.DailyState.AVAILABLE);
        days.Reset();
        UICamera.Click(collect(6).gameObject);
        // Single demands that exactly one prize count changed; the balloon must show that change,
        // e.g. a count going from 2 to 5 shows x3.
        int won = Enumerable.Range(0, 3).Single(i => Count(prizes[i]) != before[i]);
        Assert.Equal("x" + (Count(prizes[won]) - before[won]), ballon.contentLabel.text);
        Frames(20);
        Click("dailyreward_01_close01");
        Assert.Equal("STATE_MAIN", State);
        Assert.False(panel.activeSelf);
        // With the network down the button still opens the panel, and a toast asks the player to
        // check the network.
        Platform.networkUp = false;
        Click("mainmenu_01_btn12");
        Assert.True(panel.activeSelf);
        Assert.Equal("Check your network", GameObjectPool.Instance.FindComponent<UILabel>("toast_label").text);
    }

    [Fact]
    public void DailyChallengesShowSixWithProgressAndCollectOnceRefreshingTheBadge()
    {
        var ui = Scenes.MainMenu();
        var main = Find("mainmenu_01panel");
        Scenes.Button("mainmenu_01_btn10", main);
        var badge = DailyScenes.Badge<DailyChallengeCount>("DailyChallengeCount", main);
        // A second badge of the same type is added under another name; only the first one is
        // asserted.
        DailyScenes.Badge<DailyChallengeCount>("DailyChallengeCountReady", main);
        var panel = Scenes.Panel("dailychanllenge_01panel", ui);
        var list = DailyScenes.List<DailyChallengeAdapter>(ui, DailyScenes.Row(panel, "dailychanllenge_01_nub12 dailychanllenge_01_txt101 dailychanllenge_01_txt102 dailychanllenge_01_txt103 dailychanllenge_01_txt104 dailychanllenge_01_txt105",
            "dailychanllenge_01_item01 dailychanllenge_01_progress01 dailychanllenge_01_frame09 dailychanllenge_01_btn01"));
        DailyScenes.Balloon();
        Frames(30);
        // After the frames the adapter holds today's challenges.
        var today = list.Items;
        // Challenge zero's key is raised by its full target and challenge one's key by one, so
        // exactly one challenge is ready and the badge reads 1.
        GameContext.Instance.SetKv(today[0].key, (int k) => k + today[0].count);
        GameContext.Instance.SetKv(today[1].key, (int k) => k + 1);
        Assert.Equal("1", badge.text.text);
        Click("mainmenu_01_btn10");
        Assert.True(panel.activeSelf);
        // Six distinct group ids mean the six challenges come from six different groups.
        Assert.Equal(6, today.Select(c => c.group_id).Distinct().Count());
        Assert.Equal(today.Select(c => c.name), list.views.Where(v => v.activeSelf).Select(v => list.GetViewComponent<UILabel>(v, "dailychanllenge_01_txt102").text));
        // Progress reads done/target, e.g. "1/5" when the target count is 5.
        Assert.Equal("1/" + today[1].count, list.GetViewComponent<UILabel>(list.views[1], "dailychanllenge_01_txt103").text);
        var collect = list.GetViewComponent<UISprite>(list.views[0], "dailychanllenge_01_btn01");
        Assert.True(collect.enabled);
        int before = Count(today[0].reward_id);
        // The double click checks that the reward is paid once and that the badge hides when
        // nothing else is ready.
        UICamera.Click(collect.gameObject);
        UICamera.Click(collect.gameObject);
        Assert.Equal(before + today[0].reward_count, Count(today[0].reward_id));
        Assert.False(badge.us.enabled);
        Assert.True(list.GetViewComponent<UILabel>(list.views[0], "dailychanllenge_01_txt104").enabled);
    }

    [Fact]
    public void AchievementsAndCardsShowTheirListsWhenOpened()
    {
        var ui = Scenes.MainMenu();
        var main = Find("mainmenu_01panel");
        Scenes.Button("mainmenu_01_btn11", main);
        Scenes.Button("mainmenu_01_btn13", main);
        var feats = DailyScenes.List<AchievementAdapter>(ui, DailyScenes.Row(Scenes.Panel("achievenment_01panel", ui), "achievenment_01_name achievenment_01_progress", "achievenment_01_done"));
        Scenes.Button("achievenment_01_close01", Find("achievenment_01panel"));
        var cards = DailyScenes.List<CollectionAdapter>(ui, DailyScenes.Row(Scenes.Panel("card_01panel", ui), "card_01_name card_01_count", "card_01_icon"));
        Scenes.Button("card_01_close01", Find("card_01panel"));
        // These values are set before the frames and before the screens open, so both lists read
        // them when shown.
        GameContext.Instance.st_weapon_owned = 2;
        GameContext.Instance.st_lottery_spin = 12;
        ShooterData.Instance.UpdateItemInfo("Lottery", "card02", 3);
        Frames(30);
        Click("mainmenu_01_btn11");
        // Gambler shows 10/10 with 12 spins: progress is capped at the goal and the done sprite is
        // enabled.
        Assert.Equal(new[] { "Collector 2/3 False", "Gambler 10/10 True", "Gunsmith 0/10 False" }, feats.views.Take(3).Select(v => feats.GetViewComponent<UILabel>(v, "achievenment_01_name").text + " " +
            feats.GetViewComponent<UILabel>(v, "achievenment_01_progress").text + " " + feats.GetViewComponent<UISprite>(v, "achievenment_01_done").enabled));
        Click("achievenment_01_close01");
        Click("mainmenu_01_btn13");
        Assert.Equal("STATE_CARD", State);
        // Only card02 was given a count of 3, so Card B reads x3 and the other cards read x0.
        Assert.Equal(new[] { "Card A x0", "Card B x3", "Card C x0", "Card D x0" }, cards.views.Select(v => cards.GetViewComponent<UILabel>(v, "card_01_name").text + " " + cards.GetViewComponent<UILabel>(v, "card_01_count").text));
        Assert.Equal("card_02", cards.GetViewComponent<UISprite>(cards.views[1], "card_01_icon").spriteName);
        // The other three cards are granted while the card screen is open; the CollectionCount
        // label must read 1 after closing.
        foreach (string card in new[] { "card01", "card03", "card04" }) ShooterData.Instance.UpdateItemInfo("Lottery", card, 1);
        Click("card_01_close01");
        Assert.Equal("1", GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCount").text.text);
    }

    [Fact]
    public void SettingsTogglesChangeTheSaveAndTheSoundManagerFollowsAndSensitivityStepsByATenth()
    {
        var ui = Scenes.MainMenu();
        Scenes.Button("mainmenu_01_btn01", Find("mainmenu_01panel"));
        var settings = DailyScenes.Settings(ui);
        var context = GameContext.Instance;
        // Sound is turned off before the frames, so the panel opens with music on, sound off and
        // their buttons showing that.
        context.setting_sound = false;
        Frames(30);
        Click("mainmenu_01_btn01");
        var sounds = ShooterSoundManager.Instance;
        Assert.True(settings.musicToggle.onButton.gameObject.activeSelf && settings.soundToggle.offButton.gameObject.activeSelf);
        Assert.False(settings.musicToggle.offButton.gameObject.activeSelf || settings.soundToggle.onButton.gameObject.activeSelf);
        // The label shows the sensitivity times 100: the start value reads "50", and 0.3 below
        // reads "30".
        Assert.Equal("50", settings.controllLabel.text);
        // Clicking the shown button of a toggle flips its setting: music goes off, sound goes on
        // and notification goes off.
        UICamera.Click(settings.musicToggle.onButton.gameObject);
        UICamera.Click(settings.soundToggle.offButton.gameObject);
        UICamera.Click(settings.notifyToggle.onButton.gameObject);
        Assert.Equal(new[] { false, true, false }, new[] { context.setting_music, context.setting_sound, context.setting_notification });
        // The sound manager must follow the saved music and sound values.
        Assert.Equal(new[] { false, true }, new[] { sounds.setting_music, sounds.setting_sound });
        Assert.True(settings.musicToggle.offButton.gameObject.activeSelf && !settings.musicToggle.onButton.gameObject.activeSelf);
        // Turning music back on must also play the start-menu track.
        UICamera.Click(settings.musicToggle.offButton.gameObject);
        Assert.True(sounds.setting_music);
        Assert.Contains("[Audio] play m_startmenu", log);
        settings.controllSlider.value = 0.3f;
        Assert.Equal(0.3f, context.setting_controll);
        Assert.Equal("30", settings.controllLabel.text);
        Frames(20);
        // add01 raises the sensitivity by 0.1 (0.3 to 0.4) and add02 lowers it twice (0.4 to 0.2);
        // the checks compare to four decimals because float steps pick up rounding error.
        Click("setting_01_add01");
        Assert.Equal(0.4f, settings.controllSlider.value, 4);
        Click("setting_01_add02");
        Click("setting_01_add02");
        Assert.Equal(0.2f, context.setting_controll, 4);
        Assert.Equal("20", settings.controllLabel.text);
    }

    [Fact]
    public void EscapeOnTheMainMenuAsksToQuitWithOrWithoutTheExitAdAndItsButtonsGoBackShowMoreGamesOrQuit()
    {
        var ui = Scenes.MainMenu();
        // Tutorials are off and daily states are cleared before the frames, so Escape is pressed
        // from the main state.
        GameContext.Instance.tutorials_all = false;
        ShooterDailyBonus.Instance.ClearDailyStates();
        var withAd = Scenes.Panel("quitgame_01panel", ui);
        var plain = Scenes.Panel("quitgame_02panel", ui);
        // Only the plain panel gets buttons; the panel with the ad is checked only for being
        // shown.
        foreach (string b in new[] { "quitgame_01_btn01", "quitgame_01_btn02", "quitgame_01_btn03" }) Scenes.Button(b, plain);
        Frames(30);
        // With no exit ad loaded, Escape opens the plain quit panel.
        Escape();
        Assert.Equal("STATE_QUIT", State);
        Assert.True(plain.activeSelf);
        Click("quitgame_01_btn01");
        Assert.Equal("STATE_MAIN", State);
        Assert.False(plain.activeSelf);
        // With an exit ad loaded, Escape shows the ad panel and the small full-screen ad; a second
        // Escape closes both and returns to the main state.
        Platform.exitAdLoaded = true;
        Escape();
        Assert.True(withAd.activeSelf && Platform.IsFullScreenSmallIsShowing());
        Escape();
        Assert.Equal("STATE_MAIN", State);
        Assert.False(withAd.activeSelf || Platform.IsFullScreenSmallIsShowing());
        Platform.exitAdLoaded = false;
        Escape();
        // The more-games button logs its request and leaves the quit state.
        Click("quitgame_01_btn02");
        Assert.Contains("[AdUnion] more games", log);
        Assert.Equal("STATE_MAIN", State);
        Escape();
        // The quit button first shows the black cover; the quit is logged only after a few more
        // frames.
        UICamera.Click(Find("quitgame_01_btn03"));
        Assert.True(Find("black").activeSelf);
        Assert.DoesNotContain("[Application] quit", log);
        Frames(6);
        Assert.Contains("[Application] quit", log);
    }

    [Fact]
    public void CreditOpensAndClosesAndRateAsksUntilRated()
    {
        var ui = Scenes.MainMenu();
        var credit = Scenes.Panel("credit_dialogpanel", ui);
        Scenes.Button("credit_dialog_close01", credit);
        var rate = DailyScenes.Dialog<TipsDialog>(ui, "rate_dialogpanel", "RateDialog");
        var panel = Find("rate_dialogpanel");
        // check submits a rate check task and waits thirty frames for the rate dialog to appear.
        System.Action check = () => { Singleton<TaskManager>.Instance.Submit(new RateCheckTask()); Frames(30); };
        Frames(30);
        ShooterUIManager.Instance.Next("STATE_CREDIT");
        Frames(30);
        Assert.True(credit.activeSelf);
        Click("credit_dialog_close01");
        Assert.False(credit.activeSelf);
        Assert.Equal("STATE_MAIN", State);
        // The first check shows the dialog, and closing it leaves the next check free to ask
        // again.
        check();
        Assert.True(panel.activeSelf);
        Assert.Equal("Rate Us", rate.titleLabel.text);
        Click("RateDialog_close");
        Assert.False(panel.activeSelf);
        check();
        // OK opens the store page, and the final check no longer changes the state.
        Click("RateDialog_ok");
        Assert.False(panel.activeSelf);
        Assert.Contains(log, l => l.StartsWith("[Application] open market://details?id="));
        check();
        Assert.Equal("STATE_MAIN", State);
    }

    [Fact]
    public void GenericDialogsShowTheirMessageAndRunTheirButtons()
    {
        var ui = Scenes.MainMenu();
        DailyScenes.Balloon();
        Scenes.Go("reward_dialog_image01", ui, typeof(UIAnchor));
        // Each entry is split on spaces into the state name, the panel prefix and the dialog
        // object name; its panel is named prefix_dialogpanel.
        string[] tips = { "STATE_TIPS tips TipsDialog", "STATE_REWARD reward RewardDialog", "STATE_UNLOCK unlock UnlockDialog", "STATE_NEEDUPGRADE needupgrade NeedUpgradeDialog" };
        string[] choices = { "STATE_CHOICE choice ChoiceDialog", "STATE_HARD hard HardDialog" };
        foreach (string t in tips) DailyScenes.Dialog<TipsDialog>(ui, t.Split(' ')[1] + "_dialogpanel", t.Split(' ')[2]);
        foreach (string t in choices) DailyScenes.Dialog<ChoiceDialog>(ui, t.Split(' ')[1] + "_dialogpanel", t.Split(' ')[2]);
        Frames(30);
        var answers = new System.Collections.Generic.List<string>();
        foreach (string t in tips.Concat(choices))
        {
            string[] f = t.Split(' ');
            // The callback records which state ran and returns to the previous state.
            System.Action answer = () => { answers.Add(f[0]); ShooterUIManager.Instance.Last(); };
            // Tips messages take the callback in the fifth argument; choice messages take it last.
            ShooterUIManager.Instance.Next(f[0], choices.Contains(t) ? new ChoiceDialog.Message("UI/All0.gold_01", f[1], "?", "YES", "NO", null, answer)
                : new TipsDialog.Message("UI/All0.gold_01", f[1], "!", "OK", answer, null));
            Frames(30);
            var dialog = GameObjectPool.Instance.FindComponent<TipsDialog>(f[2]);
            var panel = dialog.transform.parent.gameObject;
            Assert.True(panel.activeSelf, f[0]);
            // The icon path "UI/All0.gold_01" must appear as the sprite name gold_01.
            Assert.Equal(f[1] + " gold_01", dialog.titleLabel.text + " " + dialog.iconSprite.spriteName);
            if (dialog is ChoiceDialog) Assert.Equal("NO", ((ChoiceDialog)dialog).negativeLabel.text);
            // Choice dialogs are answered by their close button and tips dialogs by OK; both ways
            // must run the callback.
            Click(f[2] + (dialog is ChoiceDialog ? "_close" : "_ok"));
            Assert.False(panel.activeSelf, f[0]);
            Assert.Equal("STATE_MAIN", State);
        }
        // The recorded order matches the list order, so every callback ran exactly once.
        Assert.Equal(tips.Concat(choices).Select(t => t.Split(' ')[0]), answers);
    }

    [Fact]
    public void RandomSkillBuysThroughItsTipsAndNameInputTakesTwentyCharactersFromTheKeyboard()
    {
        var ui = Scenes.MainMenu();
        var tips = DailyScenes.Dialog<TipsDialog>(ui, "skilltips_dialogpanel", "SkillTipsDialog");
        Scenes.Add<SkillAdapter>("SkillAdapter", ui).randomSkill = new SkillAdapter.RandomSkill { buy = Scenes.Button("ready_01_skill04", ui) };
        DailyScenes.Dialog<TipsDialog>(ui, "pvp_name_pvpname01", "NameInputDialog");
        var name = Scenes.Add<UILabel>("pvp_name_txt104", Find("pvp_name_pvpname01"));
        Frames(30);
        Click("ready_01_skill04");
        // The random skill is identified by matching the dialog content against skill names.
        var skill = ShooterData.Instance.SelectAll<Jalrinor.Excel.SkillInfo>().Single(s => s.name == tips.contentLabel.text);
        var item = ShooterData.Instance.GetItemInfo(skill.ID);
        int owned = item.count, money = Count(item.price);
        Assert.Equal("Lucky Skill " + item.price_count, tips.titleLabel.text + " " + tips.positiveLabel.text);
        Click("SkillTipsDialog_ok");
        // Buying adds one of the skill and takes its price from the currency item.
        Assert.Equal(new[] { owned + 1, money - item.price_count }, new[] { Count(skill.ID), Count(item.price) });
        Assert.Equal("STATE_MAIN", State);

        ShooterUIManager.Instance.Next("STATE_NAME_INPUT", new TipsDialog.Message("", "Name", "", "OK", () => ShooterUIManager.Instance.Last(), null));
        Frames(2);
        // The default name is "Player" followed by four digits, and the keyboard opens on that
        // name.
        Assert.Matches("^Player[0-9]{4}$", name.text);
        Assert.Equal(name.text, TouchScreenKeyboard.opened.text);
        // The two '!' are dropped, which leaves Sniper_Wolf12345678901234; the label then keeps
        // its first 18 characters, Sniper_Wolf1234567.
        TouchScreenKeyboard.opened.text = "Sniper_Wolf!!12345678901234";
        Frames(4);
        Assert.Equal("Sniper_Wolf1234567", name.text);
        Click("NameInputDialog_ok");
        Assert.False(name.gameObject.activeInHierarchy);
    }

    [Fact]
    public void MainMenuBadgesFollowTheirKeysAndShowFreeSpins()
    {
        Scenes.MainMenu();
        var main = Find("mainmenu_01panel");
        Scenes.Button("mainmenu_01_btn14", main);
        Scenes.Button("mainmenu_01_btn04", main);
        var quest = DailyScenes.Badge<NewQuestBadge>("NewQuestBadge", main);
        var more = DailyScenes.Badge<MoreGameBadge>("MoreGameBadge", main);
        var spins = DailyScenes.Badge<LotteryCount>("LotteryCount", main);
        // The label's object is deactivated while ShopAlpha is added, so ShopAlpha's Awake and
        // OnEnable wait until ut is assigned and the object is active again.
        var shop = Scenes.Go("mainmenu_01_txt03", main, typeof(UILabel), typeof(TweenAlpha)).GetComponent<TweenAlpha>();
        shop.style = UITweener.Style.PingPong;
        shop.gameObject.SetActive(false);
        shop.gameObject.AddComponent<ShopAlpha>().ut = shop;
        shop.gameObject.SetActive(true);
        System.Func<bool[]> shown = () => new[] { quest.us.enabled, more.us.enabled, spins.us.enabled, shop.enabled };
        Frames(30);
        // At start the quest badge is hidden, while the more-games badge, the free-spin count and
        // the shop blink are shown.
        Assert.Equal(new[] { false, true, true, true }, shown());
        Assert.Equal("1", spins.text.text);
        GameContext.Instance.newquest = true;
        // Setting newquest shows the quest badge at once, with no frames in between.
        Assert.True(quest.us.enabled);
        // The clicks, the shop setting and the used free roll together hide all four indicators.
        Click("mainmenu_01_btn14");
        Click("mainmenu_01_btn04");
        GameContext.Instance.setting_shop = false;
        ShooterData.Instance.UpdateItemInfo("Lottery", "free_roll", -1);
        Assert.Equal(new[] { false, false, false, false }, shown());
        // Once the blink stops, the shop label is left fully opaque.
        Assert.Equal(1f, shop.GetComponent<UILabel>().alpha);
        Assert.Equal(new[] { "[AdUnion] quests", "[AdUnion] more games" }, log.Where(l => l.StartsWith("[AdUnion]")));
    }
}
