/*
 * Covers the links between the game and its platform: the client pool talking to a local game
 * server, SDK callbacks for purchases, claims, server time and video ads, and the daily bonus day
 * logic. The constructor resets the daily bonus and video ad singletons and frees the PvP port. It
 * then regenerates and prepares the game data so item counts start from the tables.
 * DailyRewardScene builds by hand the named objects that the daily reward adapter and the balloon
 * use.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using com.veltevia.gameserver.shooter;
using Jalrinor.Achievements;
using Jalrinor.Cs;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;
using UnityHandler = RobotManager.UnityHandler;

public class PlatformTests : Scene
{
    readonly ShooterData data = ShooterData.Instance;
    /// <summary>
    /// Seconds from BgTimer's reference time to now in UTC. Adding 86400 puts server time one day
    /// later.
    /// </summary>
    static readonly long Now = (long)(DateTime.UtcNow - BgTimer.BgTimerItem.sFromTime).TotalSeconds;

    public PlatformTests()
    {
        Fresh(typeof(ShooterDailyBonus)); Fresh(typeof(Singleton<ShooterVideoAds>));
        PvpScenes.FreePort();
        GameContext.Instance.Prepare();
        ShooterData.WorkaroundNewGenerator().Generate(data, null);
        data.Prepare();
    }

    int Count(string id) { return data.GetItemInfo(id).count; }

    /// <summary>
    /// Adapters look their parts up by these names, so they must match the main scene's names.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>The daily reward dialog as the main scene holds it: its panel, the list on _UI with one day view, the balloon.</summary>
    static DailyRewardAdapter DailyRewardScene()
    {
        Child("dailyreward_01panel", new GameObject("ui_root")).AddComponent<TweenAnchor>();
        DailyRewardAdapter adapter = new GameObject("_UI").AddComponent<DailyRewardAdapter>();
        GameObject view = Child("day", adapter.gameObject);
        // The day view gets four labels, then three item sprites and two button sprites, all named
        // as the adapter expects.
        foreach (string name in "txt102,nub12,txt103,txt104".Split(',')) Child("dailyreward_01_" + name, view).AddComponent<UILabel>();
        foreach (string name in "item01,item02,item03,btn01,btn02".Split(',')) Child("dailyreward_01_" + name, view).AddComponent<UISprite>();
        adapter.btnGo = view.transform.Find("dailyreward_01_btn01").gameObject;
        adapter.btnGo.AddComponent<NGUIClick>();
        adapter.btnGo.AddComponent<UIAnchor>();
        adapter.views.Add(view);
        UIBallon ballon = new GameObject("ballon").AddComponent<UIBallon>();
        ballon.go = Child("ballon_body", ballon.gameObject);
        ballon.iconSprite = Child("ballon_icon", ballon.go).AddComponent<UISprite>();
        ballon.iconSprite.gameObject.AddComponent<TweenAlpha>();
        ballon.contentLabel = Child("ballon_text", ballon.go).AddComponent<UILabel>();
        ballon.contentLabel.gameObject.AddComponent<TweenAlpha>();
        ballon.anchor = ballon.go.AddComponent<UIAnchor>();
        ballon.tweenAnchor = ballon.go.AddComponent<TweenAnchor>();
        return adapter;
    }

    [Fact]
    public void ClientPoolRequestsComeBackOnTheFrameLoopWithTheServersValues()
    {
        using (new ShooterGameServer(GameServerSetting.HOST, GameServerSetting.PORT, TimeSpan.FromDays(7)))
        {
            ShooterClientPool pool = ShooterClientPool.Instance;
            Thread main = Thread.CurrentThread;
            var replies = new List<ShooterResponse>();
            // Off the main thread a null is stored, so the Session assert fails unless replies
            // arrive on the frame loop.
            pool.onRecv += reply => replies.Add(Thread.CurrentThread == main ? reply : null);
            Func<ShooterRequest, ShooterResponse> send = request =>
            {
                int n = replies.Count;
                pool.SendRequest(request);
                // Frames advance while waiting, because the reply is delivered during a frame.
                for (int i = 0; i < 500 && replies.Count == n; i++) { Thread.Sleep(10); Frames(1); }
                Assert.Equal(request.Session, replies[n].Session);
                return replies[n];
            };
            Assert.Equal("Bob", send(pool.AddOrUpdateUser("Bob")).Player.Name);
            Assert.Equal(3, send(pool.RefreshUser()).Enemies.EnemiesCount);
            // WeaponInfo_04 is not bought. WeaponInfo_01 costs 50 medals, and Rewarded reports the
            // same medal count afterwards.
            Assert.False(send(pool.Consume("WeaponInfo_04")).Consume.Done);
            ShooterResponse bought = send(pool.Consume("WeaponInfo_01"));
            Assert.True(bought.Consume.Done);
            Assert.Equal(ShooterGameServer.START_MEDAL - 50, bought.Player.Medal);
            Assert.Equal(ShooterGameServer.START_MEDAL - 50, send(pool.Rewarded()).Player.Medal);
        }
    }

    [Fact]
    public void SdkCallbacksReachTheGameThroughShooterUnityHandler()
    {
        new GameObject("ShooterUnityHandler").AddComponent<ShooterUnityHandler>();
        ShooterToaster toaster = new GameObject("toaster").AddComponent<ShooterToaster>();
        toaster.label = Child("toast_label", toaster.gameObject).AddComponent<UILabel>();
        UnityHandler sdk = UnityHandler.Instance;
        int gold = Count("item02"), cash = Count("item01");
        // Purchase on its own adds no gold; PurchaseSuccess does. In this data, id 7 adds the
        // second gold pack and id 2 adds the third cash pack.
        Platform.Purchase(7);
        Assert.Equal(gold, Count("item02"));
        sdk.PurchaseSuccess("7");
        sdk.PurchaseSuccess("2");
        gold += data.SelectAll<Golds>()[1].count;
        Assert.Equal(new[] { gold, cash + data.SelectAll<Bucks>()[2].count }, new[] { Count("item02"), Count("item01") });
        // A claim carries item counts as JSON. Two frames later the gold is added and the toaster
        // shows the reward.
        sdk.Claim("{\"item02\":50}");
        Frames(2);
        Assert.Equal(gold + 50, Count("item02"));
        Assert.Equal("Reward Gold x50 ", toaster.label.text);

        DailyRewardScene();
        GameContext.Instance.tutorials_mission = true;
        ShooterUIManager ui = new GameObject("ShooterUIManager").AddComponent<ShooterUIManager>();
        // The manager starts at STATE_MAIN with the mission tutorial done. A server time one day
        // later opens the daily reward dialog within 12 frames.
        ui.currentState = ui.Get(ui.currentStateName = ShooterUIManager.STATE_MAIN);
        ShooterDailyBonus.Instance.ClearDailyStates();
        sdk.GetServerTime((Now + 86400).ToString());
        Frames(12);
        Assert.Equal(ShooterUIManager.STATE_DAILYREWARD, ui.currentStateName);
        Assert.True(GameObjectPool.Instance.FindComponent<UISprite>("dailyreward_01_btn01").enabled);

        ShooterVideoAds videos = Singleton<ShooterVideoAds>.Instance;
        UIVideoAdapter button = new GameObject("shop_video_btn").AddComponent<UIVideoAdapter>();
        button.key = "coins";
        // The coins video is one view short of its maximum. The click adds nothing by itself, two
        // completions add 200 gold in all, the button then hides, and a further ShowVideo and
        // completion add nothing.
        videos.SetCurrentCount("coins", videos.GetMaxCount("coins") - 1);
        sdk.VideoFetchCompleted("v");
        button.OnVideoAds(videos);
        UICamera.Click(button.gameObject);
        Assert.Equal(gold + 50, Count("item02"));
        sdk.VideoCompleted("v");
        sdk.VideoCompleted("v");
        Assert.Equal(gold + 250, Count("item02"));
        button.OnVideoAds(videos);
        Assert.False(button.gameObject.activeSelf);
        videos.ShowVideo("coins");
        sdk.VideoCompleted("v");
        Assert.Equal(gold + 250, Count("item02"));
    }

    [Fact]
    public void DailyBonusDaysAdvanceByServerDateAndEachDayRewardsOnce()
    {
        DailyRewardScene();
        ShooterDailyBonus bonus = ShooterDailyBonus.Instance;
        List<DailyRewardInfo> days = data.SelectAll<DailyRewardInfo>();
        int gold = Count(days[0].reward_id), energy = Count(days[1].reward_id);
        // Over two Reward(0) and two Reward(1) calls, each day's item grows by its reward count
        // exactly once. FromServer(Now) returns false, while Now + 86400 returns true.
        Assert.Equal(1, bonus.GetAvailableDay());
        bonus.Reward(0);
        bonus.Reward(0);
        bonus.Reward(1);
        Assert.False(bonus.FromServer(Now));
        Assert.True(bonus.FromServer(Now + 86400));
        bonus.Reward(1);
        Assert.Equal(new[] { gold + days[0].reward_count, energy + days[1].reward_count }, new[] { Count(days[0].reward_id), Count(days[1].reward_id) });
        // A fresh instance reads back 1 as the last rewarded day and reports nothing available.
        // Three days later the available day is 1 again and the last rewarded day is -1.
        Fresh(typeof(ShooterDailyBonus));
        Assert.Equal(1, ShooterDailyBonus.Instance.GetLastRewardedDay());
        Assert.False(ShooterDailyBonus.Instance.IsAvailable());
        Assert.True(ShooterDailyBonus.Instance.FromServer(Now + 3 * 86400));
        Assert.Equal(new[] { 1, -1 }, new[] { ShooterDailyBonus.Instance.GetAvailableDay(), ShooterDailyBonus.Instance.GetLastRewardedDay() });
    }
}
