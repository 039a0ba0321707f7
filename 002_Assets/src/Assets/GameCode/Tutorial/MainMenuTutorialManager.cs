/*
 * Runs the main-menu guided tutorials as chains of steps that each highlight one control. Start
 * launches the mission walkthrough, and StartUpgrade launches the upgrade walkthrough for an owned
 * weapon; Init picks which group of steps to add from the GameContext flags. Each step shows
 * UIGuider content, a highlight and an arrow, and listens on UIActionHandler.onHandleAction. When
 * its event name arrives, the step performs that button's action itself, returns true and ends.
 * Ending hands control to nextTutorial or clears currentTutorial. Group completion lives in
 * GameContext flags that the IsDone overrides read, so a finished group is skipped.
 */
using Jalrinor.Cs;
using Jalrinor.Tutorials;
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.UI;
using Jalrinor.Tasks;

public class MainMenuTutorialManager : AbsTutorialManager
{
    void Start()
    {
        // Only the mission walkthrough is started from here. Once tutorials_mission becomes true,
        // Start does nothing, and the upgrade steps are reached only through StartUpgrade.
        if(Singleton<GameContext>.Instance.tutorials_all && !Singleton<GameContext>.Instance.tutorials_mission)
            StartTutorial();
    }

    /// <summary>
    /// used for upgrade tutorial
    /// </summary>
    public void StartUpgrade()
    {
        // The upgrade walkthrough starts only while tutorials_upgrade is false and the weapon list
        // in "_UI" has an owned weaponInfo. Each null check guards one link of that chain.
        WeaponGoList weaponGoList = GameObjectPool.Instance.FindComponent<WeaponGoList>("_UI");
        if (!Singleton<GameContext>.Instance.tutorials_upgrade && weaponGoList != null && weaponGoList.weaponInfo != null && weaponGoList.weaponInfo.isOwned)
            StartTutorial();
    }

    public override void Init()
    {
        // The mission group takes priority. Upgrade steps are added only after tutorials_mission
        // is set, and when both flags are true no step is added.
        if (!Singleton<GameContext>.Instance.tutorials_mission)
        {
            Add(new MissionButton());
            Add(new LevelButton());
            Add(new StartButton());
        }
        else if (!Singleton<GameContext>.Instance.tutorials_upgrade)
        {
            Add(new UpgradeAttack());
            Add(new LevelupButton());
        }
    }

    public abstract class ShooterTutorial : AbsTutorial
    {
        public override void StartTutorial()
        {
            // An already finished step skips OnStart and goes straight to EndTutorial. Because
            // IsDone is true there, OnEnd and the completion log are skipped too, and control
            // passes straight on to nextTutorial.
            if (IsDone)
            {
                EndTutorial();
            }
            else
            {
                // currentTutorial is set before OnStart so the manager already points at this step
                // while its UI is being shown.
                tutorialManager.currentTutorial = this;
                OnStart();
                // Steps are logged by their runtime class name, for example "MissionButton".
                Singleton<FlurryLogger>.Instance.Tutorial_start(this.GetType().Name);
            }
        }

        public override void EndTutorial()
        {
            // This guard reads the overridden IsDone getter, so in the two group classes it
            // depends on the GameContext flag rather than on the value assigned just below.
            if (!IsDone)
            {
                IsDone = true;

                OnEnd();
                Singleton<FlurryLogger>.Instance.Tutorial_Complete(this.GetType().Name);
            }
            // The chain continues whether or not this step was already done. A null nextTutorial
            // means the chain is over, so no step stays current.
            if (nextTutorial != null)
                nextTutorial.StartTutorial();
            else
            {
                tutorialManager.currentTutorial = null;
            }
        }
    }

    private abstract class UpgradeTutorial : ShooterTutorial
    {
        public override bool IsDone
        {
            get
            {
                // The setter writes base.IsDone, but this getter ignores it. The group reads as
                // done only after LevelupButton.OnEnd sets tutorials_upgrade.
                return Singleton<GameContext>.Instance.tutorials_upgrade;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    private abstract class MssionTutorial : ShooterTutorial
    {
        public override bool IsDone
        {
            get
            {
                // As in the upgrade group, the getter returns the flag. tutorials_mission is set
                // only in StartButton's handler, right after it calls EndTutorial.
                return Singleton<GameContext>.Instance.tutorials_mission;
            }
            set
            {
                base.IsDone = value;
            }
        }
    }

    private class UpgradeButton : UpgradeTutorial
    {
        public override void OnStart()
        {
            // Dims the screen behind the guide. In this file, LevelupButton.OnEnd is what turns it
            // off.
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            // The handler is subscribed inside the delayed callback. Events raised before the
            // delay of 1 elapses are therefore not seen by this step.
            SingletonScript<Handler>.Instance.HandleDelay((_) =>
            {
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.ShowContent("Click WEAPONS button\nto check your weapon");
                SingletonScript<UIGuider>.Instance.Show("ready_01_btn05", "mainmenu_01_btn05_guide");
                SingletonScript<UIGuider>.Instance.ShowArrow("ready_01_btn05", UIGuider.ArrowDirection.BottomRight);
            },1);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
            SingletonScript<UIGuider>.Instance.HideGuide();
            SingletonScript<UIGuider>.Instance.HideContent();
            SingletonScript<UIGuider>.Instance.HideArrow();
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            // Only the guide copy's event name is matched. The step opens STATE_WEAPON with the
            // first weapon itself, then ends.
            switch (uiEvent.name)
            {
                case "mainmenu_01_btn05_guide":
                    SingletonScript<ShooterUIManager>.Instance.Next("STATE_WEAPON", ShooterData.Instance.Weapon1());
                    stopPropalgation = true;
                    this.EndTutorial();
                    break;
            }
            return stopPropalgation;
        }
    }

    private class UpgradeAttack : UpgradeTutorial
    {
        public override void OnStart()
        {
            // A 0.1 delay precedes showing the guide and subscribing, so the weapon screen has a
            // moment before the panel is looked up by name.
            SingletonScript<Handler>.Instance.HandleDelay((_) =>
            {
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.ShowContent("Each weapon has 4 parts to upgrade");
                SingletonScript<UIGuider>.Instance.Show("weapon_01_panel51", "weapon_01_panel51");
                SingletonScript<UIGuider>.Instance.ShowArrow("weapon_01_panel51", UIGuider.ArrowDirection.TopRight);
            }, 0.1f);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            switch (uiEvent.name)
            {
                // The highlight and arrow point at weapon_01_panel51, but the step ends on the
                // weapon_01_btn31 event. This step's OnEnd leaves the guide visible for
                // LevelupButton to replace.
                case "weapon_01_btn31":
                    stopPropalgation = true;
                    this.EndTutorial();
                    break;
            }
            return stopPropalgation;
        }
    }

    private class LevelupButton : UpgradeTutorial
    {
        public override void OnStart()
        {
            // No delay here: this runs directly from UpgradeAttack's EndTutorial through
            // nextTutorial, while the weapon screen is already open.
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.ShowContent("Upgrade each part to increase\nyour weapon damage");
            SingletonScript<UIGuider>.Instance.Show("weapon_01_panelbuy02", "weapon_01_panelbuy02");
            SingletonScript<UIGuider>.Instance.ShowArrow("weapon_01_panelbuy02", UIGuider.ArrowDirection.TopLeft);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
            // Marks the whole upgrade group finished. From here on, every UpgradeTutorial's IsDone
            // returns true, and StartUpgrade will not start it again.
            Singleton<GameContext>.Instance.tutorials_upgrade = true;
            SingletonScript<UIGuider>.Instance.HideGuide();
            SingletonScript<UIGuider>.Instance.HideContent();
            SingletonScript<UIGuider>.Instance.HideArrow();
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(false);
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            switch (uiEvent.name)
            {
                // Any of the three buttons ends the step. In each case the handler only ends the
                // tutorial and does not run the button's own action.
                case "weapon_01_btn10":
                case "weapon_01_btn10option":
                    stopPropalgation = true;
                    this.EndTutorial();
                    break;
                case "weapon_01_btn01":
                    stopPropalgation = true;
                    this.EndTutorial();
                    break;
            }
            return stopPropalgation;
        }
    }

    private class MissionButton : MssionTutorial
    {
        public override void OnStart()
        {
            SingletonScript<UIGuider>.Instance.blackBg.SetActiveRecursively(true);
            SingletonScript<Handler>.Instance.HandleDelay((_) =>
            {
                SingletonScript<UIGuider>.Instance.ShowContent("Click mission button\nto select a mission");
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.Show("mainmenu_01_mission01", "mainmenu_01_mission01");
                SingletonScript<UIGuider>.Instance.ShowArrow("mainmenu_01_mission01", UIGuider.ArrowDirection.BottomLeft);
            }, 1);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
            SingletonScript<UIGuider>.Instance.HideGuide();
            SingletonScript<UIGuider>.Instance.HideContent();
            SingletonScript<UIGuider>.Instance.HideArrow();
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            switch (uiEvent.name)
            {
                case "mainmenu_01_mission01":
                    // The handler moves the UI to STATE_LEVEL itself, since it returns true for
                    // this event.
                    SingletonScript<ShooterUIManager>.Instance.Next("STATE_LEVEL");
                    stopPropalgation = true;
                    this.EndTutorial();
                    break;
            }
            return stopPropalgation;
        }
    }

    private class LevelButton : MssionTutorial
    {
        MissionInfo missionInfo;
        public override void OnStart()
        {
            SingletonScript<Handler>.Instance.HandleDelay((_) =>
            {
                SingletonScript<UIGuider>.Instance.ShowContent("Select a mission!");
                // Takes the first mission, so at least one mission must exist. This same
                // missionInfo is later passed to OnMissionClick.
                missionInfo = ShooterData.Instance.GetMissionInfos()[0];
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                MissionGroupAdapter missionGroupAdapter = GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI");
                // The first mission view is highlighted to match missionInfo at index 0. Both the
                // adapter lookup and views[0] must succeed, or the delayed callback throws.
                GameObject missionView = missionGroupAdapter.missionInfoAdapter.views[0];
                SingletonScript<UIGuider>.Instance.Show(missionView, "MissionInfo001");
                // The arrow targets a nested button by its path. If that path is missing, Find
                // returns null and .gameObject throws.
                SingletonScript<UIGuider>.Instance.ShowArrow(missionView.transform.Find("missioninfo_01_panelbtn01/missioninfo_01_btn201").gameObject, UIGuider.ArrowDirection.BottomRight);
            }, 1);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            switch (uiEvent.name)
            {
                case "missioninfo_01_btn201":
                    // The handler replays the click on the adapter with the stored mission,
                    // because the event is not passed on.
                    GameObjectPool.Instance.FindComponent<MissionGroupAdapter>("_UI").missionInfoAdapter.OnMissionClick(uiEvent.gameObject, missionInfo);
                    stopPropalgation = true;
                    
                    // The guide is hidden at once, but EndTutorial waits 0.5, so the next step in
                    // the chain starts after the click has been handled.
                    SingletonScript<UIGuider>.Instance.HideGuide();
                    SingletonScript<UIGuider>.Instance.HideContent();
                    SingletonScript<UIGuider>.Instance.HideArrow();
                    SingletonScript<Handler>.Instance.HandleDelay((_) =>
                    {
                        this.EndTutorial();
                    }, 0.5f);
                    break;
            }
            return stopPropalgation;
        }
    }

    private class RandomButton : MssionTutorial
    {
        /// <summary>
        /// Being static, this flag is shared by every instance and lasts for the whole process. The
        /// random-skill click is replayed at most once per run.
        /// </summary>
        private static bool done;
        public override void OnStart()
        {
            SingletonScript<Handler>.Instance.HandleDelay((_) =>
            {
                SingletonScript<UIGuider>.Instance.ShowContent("Try your luck to get unexpected effect");
                UIActionHandler.Instance.onHandleAction += OnHandleAction;
                SingletonScript<UIGuider>.Instance.Show("ready_01_btn10", "ready_01_btn10_guide");
                SingletonScript<UIGuider>.Instance.ShowArrow("ready_01_btn10", UIGuider.ArrowDirection.TopRight);
            }, 1);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            switch (uiEvent.name)
            {
                case "ready_01_btn10_guide":
                    if (!done)
                    {
                        done = true;
                        SkillAdapter skillAdapter = GameObjectPool.Instance.FindComponent<SkillAdapter>("_UI");
                        // The handler performs the random-skill purchase through the adapter's own
                        // buy control and object, just as a real click would.
                        skillAdapter.OnRandomSkillClick(skillAdapter.randomSkill.buy.gameObject, skillAdapter.randomSkill.buy.obj);
                        stopPropalgation = true;
                        this.EndTutorial();
                    }
                    break;
            }
            return stopPropalgation;
        }
    }

    private class StartButton : MssionTutorial
    {
        /// <summary>
        /// Per-instance guard: after the first matching event, later clicks do nothing and return
        /// false.
        /// </summary>
        bool done;
        public override void OnStart()
        {
            SingletonScript<UIGuider>.Instance.ShowContent("Ready for the battle, Soldier!");
            UIActionHandler.Instance.onHandleAction += OnHandleAction;
            SingletonScript<UIGuider>.Instance.Show("ready_01_start01", "ready_01_start01_guide");
            SingletonScript<UIGuider>.Instance.ShowArrow("ready_01_start01", UIGuider.ArrowDirection.TopLeft);
        }

        public override void OnEnd()
        {
            UIActionHandler.Instance.onHandleAction -= OnHandleAction;
        }

        private bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            bool stopPropalgation = false;
            switch (uiEvent.name)
            {
                case "ready_01_start01_guide":
                    if (!done)
                    {
                        // EndTutorial runs before tutorials_mission is set, so IsDone still reads
                        // false and OnEnd unsubscribes this handler. Setting the flag first would
                        // make EndTutorial skip OnEnd.
                        this.EndTutorial();
                        done = true;
                        Singleton<GameContext>.Instance.tutorials_mission = true;
                        stopPropalgation = true;
                        // The mission to start comes from the "ShooterPlaying" scene parameters
                        // and is submitted as a UIStartMission task.
                        PlayingSceneParam playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
                        Singleton<Jalrinor.Tasks.TaskManager>.Instance.Submit(new UIStartMission(playingSceneParam.missionInfo));
                        Singleton<GameContext>.Instance.st_finish_totourial = 1;
                    }
                    break;
            }
            return stopPropalgation;
        }
    }
}
