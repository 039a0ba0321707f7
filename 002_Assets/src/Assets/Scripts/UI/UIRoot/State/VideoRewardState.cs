/*
 * UI state keyed STATE_VIDEOREWARD that reuses the energy_01panel object, shown immediately with
 * the feature view allowed and no entry logic of its own.
 */
using Jalrinor.Ih;
using Jalrinor.NGUI;
using Jalrinor.NGUI.Tools;
using Jalrinor.Res;
using Jalrinor.UI;
using UnityEngine;
using PureMVC.Interfaces;
using Jalrinor.Cs;
using Jalrinor.Utils;
using Jalrinor.Yxchange.Model;
using AdUnion;
using Jalrinor.Requests;

public class VideoRewardState : AbsShooterDialogCoroutineUIState
{
    public override bool IsShowFeatureView()
    {
        return true;
    }

    public override ShowType GetShowType()
    {
        return ShowType.Immediately;
    }

    /// <summary>
    /// This is the same object name as EnergyState, so both states drive one panel.
    /// </summary>
    public override string GoName()
    {
        return "energy_01panel";
    }

    public override string Key()
    {
        return "STATE_VIDEOREWARD";
    }
}
