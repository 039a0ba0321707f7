/*
 * Drives the PvP flow end to end against a local game server. Each test builds the scene with
 * Pvp(), and Fight() where needed, starts a server in a using block, and moves through UI states
 * by clicking named objects or calling Next. It waits with Until or Reach and then asserts on
 * label texts, the current state name and item counts. The constructor picks a port and clears a
 * static cache. Log() joins the state name with the captured log and serves as every failure
 * message.
 */
using System;
using System.Linq;
using System.Reflection;
using com.veltevia.gameserver.shooter;
using UnityEngine;
using Xunit;
using static PvpScenes;

public class PvpTests : Scene
{
    public PvpTests()
    {
        FreePort();
        // The private static missionGroups of PvpEnemiesAdapter is cleared so no value from an
        // earlier test in this process carries over.
        typeof(PvpEnemiesAdapter).GetField("missionGroups", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    string State { get { return ShooterUIManager.Instance.currentStateName; } }

    string Log() { return State + "\n" + string.Join("\n", log); }

    /// <summary>
    /// The net panel and STATE_NET are checked right after Next, before the server thread can
    /// answer. After the reply comes back, the state returns to STATE_MAIN.
    /// </summary>
    [Fact]
    public void NetState_SendsTheRequestAndCallsBackWithTheReplyOfItsSession()
    {
        Pvp();
        Frames(30);
        using (Server())
        {
            var request = ShooterClientPool.Instance.RefreshUser();
            ShooterResponse reply = null;
            ShooterUIManager.Instance.Next("STATE_NET", request, (Action<ShooterResponse>)(r => reply = r));
            Assert.True(GameObjectPool.Instance.Find("netpanel").activeSelf && State == "STATE_NET", Log());
            Until(() => reply != null, Log);
            Assert.Equal(request.Session, reply.Session);
            Assert.Equal("STATE_MAIN", State);
        }
    }

    [Fact]
    public void NetState_ErrorCodesAndALostNetworkToastAndGoBackWithoutCallingBack()
    {
        Pvp();
        Frames(30);
        // The toast is shortened to 0.1 s so one step's message is gone before the next one is
        // checked.
        Find<ShooterToaster>("toast").showTime = 0.1f;
        bool called = false;
        Action<ShooterResponse> never = r => called = true;
        // No server is running yet, so this first request ends with the connect-failed toast.
        ShooterUIManager.Instance.Next("STATE_NET", ShooterClientPool.Instance.RefreshUser(), never);
        Until(() => State == "STATE_MAIN" && Text("toast_label") == "Connect server failed!", Log);
        using (Server())
            foreach (var code in new[] { 3u, 2u })
            {
                Frames(10);
                var request = ShooterClientPool.Instance.RefreshUser();
                ShooterUIManager.Instance.Next("STATE_NET", request, never);
                // OnRecvDebug hands in a reply with the request's session and an error code. Per
                // the asserts, code 2 shows "Connect server failed!" and code 3 shows "Ranking
                // list in counting!".
                ShooterClientPool.Instance.OnRecvDebug(new ShooterResponse.Builder { Session = request.Session, Code = code }.Build());
                Frames(10);
                Assert.Equal(code == 2 ? "Connect server failed!" : "Ranking list in counting!", Text("toast_label"));
                Assert.Equal("STATE_MAIN", State);
            }
        // None of the three failed requests ever invoked the callback.
        Assert.False(called);
    }

    static T Find<T>(string name) where T : Component
    {
        return GameObjectPool.Instance.FindComponent<T>(name);
    }

    static string Texts(PvpEnemiesAdapter a, string label)
    {
        // Only active views count, and they are joined in list order with commas.
        return string.Join(",", a.views.Where(v => v.activeSelf).Select(v => a.GetViewComponent<UILabel>(v, label).text));
    }

    void OpenPvp()
    {
        Frames(30);
        Click("pvp_pvprefreshButton");
        Reach("STATE_PVP");
    }

    static UILabel Label(GameObject view, string path)
    {
        return view.transform.Find(path).GetComponent<UILabel>();
    }

    /// <summary>
    /// Waits until the state has this name and reports IsAvailable, then runs 15 more frames, half
    /// a second at 1/30 s.
    /// </summary>
    void Reach(string state)
    {
        Until(() => State == state && ShooterUIManager.Instance.currentState.IsAvailable, Log);
        Frames(15);
    }

    [Fact]
    public void PvpScreen_RefreshShowsThePlayerAndTheEnemiesSortedByRank()
    {
        Pvp();
        GameContext.Instance.player_name = "Ann";
        using (Server())
        {
            OpenPvp();
            var p = Find<PvpPlayerAdapter>("PvpPlayerAdapter");
            int power = ShooterData.Instance.Weapon1().power + ShooterData.Instance.Weapon2().power;
            // The player is ranked #4, behind three bots, with 0 honour and 100 medals.
            Assert.Equal("Ann Lv." + GameContext.Instance.player_level + " #4 " + power + " 0 100",
                string.Join(" ", new[] { p.playerName, p.playerLvl, p.playerRank, p.playerPower, p.playerHornor, p.playerMedal }.Select(l => l.text)));
            var enemies = Find<PvpEnemiesAdapter>("PvpEnemiesAdapter");
            // The level label shows the rank, so rank order #1..#3 pairs with Bot3, Bot2, Bot1.
            Assert.Equal("#1,#2,#3", Texts(enemies, "pvp_enemylv1"));
            Assert.Equal("Name:Bot3,Name:Bot2,Name:Bot1", Texts(enemies, "pvp_enemyname1"));
        }
    }

    [Fact]
    public void Fight_AnEnemysFireOpensReadyThenPvpWinAndLoseGrantTheEnemysRewards()
    {
        Fight(Pvp());
        // Every mission group's download_urls is set to all sScenes joined by commas, so whichever
        // scene is picked must be one of them.
        var scenes = (string[])typeof(PvpEnemiesAdapter).GetField("sScenes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        foreach (var group in ShooterData.Instance.SelectAll<Jalrinor.Excel.MissionGroup>()) group.download_urls = string.Join(",", scenes);
        using (Server())
        {
            OpenPvp();
            Click("pvp_enemyfire1Button");
            Reach("STATE_READY");
            var param = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
            Assert.Equal("MissionInfo_Pvp 5 Bot3", param.missionInfo.ID + " " + param.missionInfo.type + " " + param.enemyInfo.Name);
            Assert.Contains(param.missionInfo.mission_scene, scenes);
            Assert.Equal("Bot3", Find<ReadyAdapter>("_UI").enemyName.text);
            var gold = ShooterData.Instance.GetItemInfo("item02");
            // Win shows reward and lose shows reward / 2 with integer division. Running both
            // grants both. With a reward of 101, gold rises by 101 + 50 = 151.
            int before = gold.count, reward = param.enemyInfo.Rewards.GetReward(2).ItemCount;
            ShooterUIManager.Instance.Next("STATE_PVP_WIN");
            Frames(10);
            Assert.True(reward.ToString() == Text("pvpwin_01_txt03"), Log());
            Assert.False(Find<UILabel>("pvpwin_01_txt01").enabled);
            ShooterUIManager.Instance.Next("STATE_PVP_LOSE");
            Until(() => ShooterData.Instance.GetItemInfo("item02").count == before + reward + reward / 2, Log);
            Assert.Equal((reward / 2).ToString(), Text("pvplose_01_txt03"));
            Assert.Equal("lvstyle_06", Find<UISprite>("pvplose_01_icon").spriteName);
        }
    }

    [Fact]
    public void Fight_TheResultGoesToTheServerAndThePvpScreenShowsItsNewMedalsScoreAndRank()
    {
        Fight(Pvp());
        using (Server())
        {
            OpenPvp();
            Click("pvp_enemyfire1Button");
            Reach("STATE_READY");
            ShooterUIManager.Instance.Next("STATE_PVP_WIN");
            Frames(10);
            Click("pvpwin_01_btn01");
            // The win button leads to ShooterLoading. Pvp() then builds the PvP scene objects
            // again for the next check.
            Until(() => Application.loadedLevelName == "ShooterLoading", Log);
            Pvp();
            Reach("STATE_PVP");
            var p = Find<PvpPlayerAdapter>("PvpPlayerAdapter");
            // After one win, honour goes from 0 to 15 and medals from 100 to 115, while the rank
            // stays #4.
            Assert.Equal("#4 15 115", string.Join(" ", new[] { p.playerRank, p.playerHornor, p.playerMedal }.Select(l => l.text)));
        }
    }

    [Fact]
    public void PvpShop_BuyingRaisesTheItemCountAndShowsItOrToastsMedalNotEnough()
    {
        Pvp();
        using (Server())
        {
            OpenPvp();
            var shop = Find<PvpShopAdapter>("PvpShopAdapter");
            Click("pvp_pvpshopButton");
            // Item 0 is bought and its chest dialog closed, which returns to the shop. Item 3
            // shows a price of 200, above the 100 medals held, so the loop stops and a toast is
            // expected.
            foreach (int i in new[] { 0, 3 })
            {
                Reach("STATE_PVP_SHOP");
                Assert.Equal("200", Label(shop.views[3], "pvpshop_01_nub11").text);
                UICamera.Click(shop.views[i].transform.Find("pvpshop_01_btn10").gameObject);
                if (i > 0) break;
                Reach("STATE_CHEST_REWARD1");
                Assert.Equal(2, ShooterData.Instance.GetItemInfo("WeaponInfo_01").count);
                Assert.Equal("x1", Text("chestreward_count"));
                Click("chestreward1_dialog_btn01");
            }
            Until(() => Text("toast_label") == "Medal not enough", Log);
        }
    }

    [Fact]
    public void WeeklyPrize_ShowsTheTiersAndCountsDown()
    {
        Pvp();
        using (Server())
        {
            OpenPvp();
            Click("pvp_pvprewardButton");
            Reach("STATE_PVP_PRIZE");
            var prize = Find<PvpRewardAdapter>("PvpRewardAdapter");
            // Three tiers are listed, and the last one ends at rank 1000000.
            Assert.Equal("Rank 1-5,Rank 6-20,Rank 21-1000000", string.Join(",", prize.views.Select(v => Label(v, "weeklyprize_01_label01/weeklyprize_01_txt02").text)));
            Assert.Equal("3000", Label(prize.views[0], "weeklyprize_01_panelprizeinof02/weeklyprize_01_prizenub01").text);
            Assert.StartsWith("ENDS IN: 00:59:5", prize.timeLeft.text);
        }
    }

    [Fact]
    public void Rewarded_AtTheWeeksEndThePrizeIsShownAndCollectGrantsItThenTellsTheServer()
    {
        Pvp();
        // The week lasts 2 seconds. The 2000 ms sleep plus Reach's wait lets it end, which moves
        // the UI to STATE_PVP_REWARDED.
        using (Server(2))
        {
            OpenPvp();
            int gold = ShooterData.Instance.GetItemInfo("item02").count, cash = ShooterData.Instance.GetItemInfo("item01").count;
            System.Threading.Thread.Sleep(2000);
            Reach("STATE_PVP_REWARDED");
            Assert.Equal("Weekly Prize Winner\n[00ff00]Rank:  #4[-]", Find<TipsDialog>("PvpRewardedTipsDialog").titleLabel.text);
            Click("PvpRewardedTipsDialog.positiveBtn");
            Reach("STATE_PVP");
            // For rank #4, collecting adds 3000 of item02 and 30 of item01, and the medal label
            // then shows 400.
            Assert.Equal(gold + 3000, ShooterData.Instance.GetItemInfo("item02").count);
            Assert.Equal(cash + 30, ShooterData.Instance.GetItemInfo("item01").count);
            Until(() => Find<PvpPlayerAdapter>("PvpPlayerAdapter").playerMedal.text == "400", Log);
        }
    }

    [Fact]
    public void Rename_CostsCashAndNeedsAName()
    {
        Pvp();
        EconomyScenes.Wallet(GameObjectPool.Instance.Find("_UI"));
        Action<ShooterData.ItemInfoEvent> onItem = e => log.Add(e.type + " " + e.itemInfo.price);
        // Item events are logged as "<type> <price>", so a failed purchase shows as "NotEnough
        // item01".
        Jalrinor.Events.EventManager.Instance.Register(onItem);
        using (Server())
        {
            OpenPvp();
            Click("pvp_rename");
            Reach("STATE_NAME_COST");
            Click("NameCostDialog.positiveBtn");
            Assert.Contains("NotEnough item01", log);
            Reach("STATE_CASH");
            // With 500 of item01 and 50 left after renaming, the rename costs 450.
            ShooterData.Instance.UpdateItemInfo("Test", "item01", 500);
            Click("pvp_rename");
            Reach("STATE_NAME_COST");
            Click("NameCostDialog.positiveBtn");
            Frames(5);
            // Confirming with the name label still empty only toasts, and the state is not left.
            Assert.Equal("Name can not be null!", Text("toast_label"));
            Find<UILabel>("pvp_name_txt105").text = "Zed";
            Click("NameCostDialog.positiveBtn");
            Until(() => Find<PvpPlayerAdapter>("PvpPlayerAdapter").playerName.text == "Zed", Log);
            Assert.Equal("Zed STATE_PVP 50", GameContext.Instance.player_name + " " + State + " " + ShooterData.Instance.GetItemInfo("item01").count);
        }
        Jalrinor.Events.EventManager.Instance.Unregister(onItem);
    }
}
