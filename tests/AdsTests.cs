/*
 * Drives the ad helpers through their public calls and checks the state they keep. The daily bonus
 * is gated by a stored date and a day count. The video callback runs only on a success result. The
 * mission double reward pays, pauses time under its message, then lets time resume.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests : Scene
{
    [Fact]
    public void DailyBonusShowsOncePerDayForSevenDays()
    {
        var ads = Adunion4Unity.Instance;
        Assert.True(ads.IsCanShowDailyBonus());
        ads.SetDailyBonusDayAndTime();
        Assert.Equal(1, ads.getAvaliableDay());
        Assert.False(ads.IsCanShowDailyBonus());
        // Backdating the stored time by one day makes the bonus due again.
        PlayerPrefs.SetString("datetime", DateTime.Now.AddDays(-1).ToString());
        Assert.True(ads.IsCanShowDailyBonus());
        // At day 7 the bonus stays off even when a day has passed.
        PlayerPrefs.SetInt("Bonusday", 7);
        Assert.False(ads.IsCanShowDailyBonus());
    }

    [Fact]
    public void VideoCallbackRunsOnceOnSuccessOnly()
    {
        var callBack = new GameObject("AdVedioCallBack").AddComponent<AdVedioCallBack>();
        int calls = 0;
        callBack.SetCallback(() => calls++);
        callBack.handleResult("0");
        Assert.Equal(0, calls);
        // A repeated success result does not run the callback a second time.
        callBack.handleResult("1");
        callBack.handleResult("1");
        Assert.Equal(1, calls);
    }

    [Fact]
    public void TheMissionVideoRewardPaysShowsItsMessageAndTimeResumesAfterIt()
    {
        MissionScenes.Menu();
        var guider = Jalrinor.Cs.SingletonScript<UIGuider>.Instance;
        var callBack = new GameObject("AdVedioCallBack").AddComponent<AdVedioCallBack>();
        Adunion4Unity.Instance.missionBuckCount = 4;
        callBack.SetCallback(callBack.doubleRewardCallback);
        callBack.handleResult("1");
        Assert.Equal(new object[] { 54, true, 0f }, new object[] { ShooterData.Instance.GetItemInfo("item01").count, guider.guideContent.enabled, Time.timeScale });
        Frames(100);
        Assert.Equal(new object[] { false, 1f }, new object[] { guider.guideContent.enabled, Time.timeScale });
    }
}
