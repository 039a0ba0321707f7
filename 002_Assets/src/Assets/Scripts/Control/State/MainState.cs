/*
 * Drives the main menu panel. Entering it fresh and returning to it both start by resetting the
 * weapon adapters on _UI and the player rotation, and on high-end devices in ShooterMain they also
 * reset the collection counter. Each path then shows the panel, queues a delayed daily bonus check
 * once the tutorial gate passes, and restarts the special sale timer. Going back from the menu
 * leads to the quit dialog.
 */
using System.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.GameData;
using Jalrinor.UI;

public class MainState : AbsShooterMainCoroutineUIState
{
    public override IEnumerator Usurp(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        #region 初始化
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        WeaponAdapter[] adapters = ui.GetComponents<WeaponAdapter>();
        for (int i = 0; i < adapters.Length; i++)
        {
            adapters[i].Reset();
        }

        //收集物预加载
        if (SysInfoManager.IsSysLevelHigh && "ShooterMain".Equals(Application.loadedLevelName))
        {
            GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCount").Reset();
        }
        GameObjectPool.Instance.Find("player").transform.localEulerAngles = Vector3.zero;
        #endregion
        // A null state means nothing was shown before, so the panel is activated directly and one
        // frame passes instead of running the base transition.
        if (state == null)
        {
            GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
            yield return null;
        }
        else
        {
            yield return StartCoroutine(base.Usurp(state, messages));
        }

        #region 后退
        // The gate passes when both the upgrade and mission tutorials are done, or when
        // tutorials_all is false. For example, tutorials_all true with only the upgrade tutorial
        // done skips the check.
        if ((Singleton<GameContext>.Instance.tutorials_upgrade && Singleton<GameContext>.Instance.tutorials_mission) || !Singleton<GameContext>.Instance.tutorials_all)
        {
            // Runs 0.03 seconds later, after this coroutine has moved on, and switches to
            // STATE_DAILYREWARD only if a bonus is available.
            SingletonScript<Jalrinor.GameData.Handler>.Instance.HandleDelay((_) =>
            {
                //展示每日礼包。
                if (ShooterDailyBonus.Instance.IsAvailable())
                {
                    ChangeState("STATE_DAILYREWARD");
                }
            }, 0.03f);
        }
        GameObjectPool.Instance.FindComponent<SpecialSaleTime>("SpecialSaleTime").Reset();
        // The flag is set on the shared GameContext before showing ads, so later entries skip the
        // ad call while it stays true.
        if (!Singleton<GameContext>.Instance.tmp_ad)
        {
            Singleton<GameContext>.Instance.tmp_ad = true;
            Platform.ShowAds();
        }
        #endregion

        GuideQuest();
    }

    private void GuideQuest()
    {
    }

    public override IEnumerator Suppress(Jalrinor.UI.AbsUIState state, params object[] messages)
    {
        #region 初始化
        GameObject ui = GameObjectPool.Instance.Find("_UI");
        WeaponAdapter[] adapters = ui.GetComponents<WeaponAdapter>();
        for (int i = 0; i < adapters.Length; i++)
        {
            adapters[i].Reset();
        }
        GameObjectPool.Instance.Find("player").transform.localEulerAngles = Vector3.zero;
        //收集物预加载
        if (SysInfoManager.IsSysLevelHigh && "ShooterMain".Equals(Application.loadedLevelName))
        {
            GameObjectPool.Instance.FindComponent<CollectionCount>("CollectionCount").Reset();
        }
        #endregion
        //后退，回到主界面
        if ("STATE_NET".Equals(state.Key()))
        {
            GameObjectPool.Instance.Find(GoName()).SetActiveRecursively(true);
            Reset(state, messages);
        }
        else
        {
            yield return StartCoroutine(base.Suppress(state, messages));
        }

        #region 后退
        if ((Singleton<GameContext>.Instance.tutorials_upgrade && Singleton<GameContext>.Instance.tutorials_mission) || !Singleton<GameContext>.Instance.tutorials_all)
        {
            SingletonScript<Jalrinor.GameData.Handler>.Instance.HandleDelay((_) =>
            {
                //展示每日礼包。
                if (ShooterDailyBonus.Instance.IsAvailable())
                {
                    ShooterDailyBonus dailyBonus = ShooterDailyBonus.Instance;
                }
            }, 0.05f);
        }
        GameObjectPool.Instance.FindComponent<SpecialSaleTime>("SpecialSaleTime").Reset();
        #endregion


        GuideQuest();
    }

    public override void Reset(Jalrinor.UI.AbsUIState fromState, params object[] messages)
    {
        GameObjectPool.Instance.FindComponent<SpecialSaleTime>("SpecialSaleTime").Reset();
    }

    public override string Key()
    {
        return "STATE_MAIN";
    }

    public override string GoName()
    {
        return "mainmenu_01panel";
    }

    public override Jalrinor.UI.AbsUIState LastState
    {
        get
        {
            // Going back from the main menu leads to the quit dialog state.
            return SingletonScript<ShooterUIManager>.Instance.Get("STATE_QUIT");
        }
    }
}
