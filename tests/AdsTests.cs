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
        PlayerPrefs.SetString("datetime", DateTime.Now.AddDays(-1).ToString());
        Assert.True(ads.IsCanShowDailyBonus());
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
        callBack.handleResult("1");
        callBack.handleResult("1");
        Assert.Equal(1, calls);
    }
}
