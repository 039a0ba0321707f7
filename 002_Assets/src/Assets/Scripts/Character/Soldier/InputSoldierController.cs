/*
 * Drives the player-controlled soldier. It loads two weapons and up to three skills in Awake,
 * turns touch drags into camera rotation, and supplies the state coroutines (attack, reload,
 * weapon change, show and hide at cover, skills, death) that the base state machine runs through
 * OnTick and OnTransition. Each frame Update reads the shared static aim-ray cache in GetAimHit,
 * sends Aimed, AimedExtra and UnAimed messages to GameManager, and raises onAimedTarget. CameraIn
 * and CameraOut switch camera mode and HUD widgets, and UpdateCart publishes ammo counts to
 * GameContext. Most UI work is sent as tasks to TaskManager, and most methods assume a weapon is
 * already equipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Jalrinor.Tasks;
using AdUnion;
using Jalrinor.Excel;
using System.Linq;
using UniRx;

/// <summary>
/// 输入控制的战士控制，训练场控制类请继承此类,此类主要处理与输入相关的所有功能,一切业务逻辑请勿放在此类中
/// </summary>
public class InputSoldierController : AbsSoldierController, IInputController, IMessageHandler, ISkillUser
{
    /// <summary>
    /// Created only after both weapons finish loading in Awake. Update ticks it only when it is
    /// non-null, and OnComboTrigger uses its combo without checking.
    /// </summary>
    public PlayerTag playerTag;
    /// <summary>
    /// 武器
    /// </summary>
    public List<AbsWeapon> weapons;

    /// <summary>
    /// Built from GameContext.player_skill_extra in Awake and stopped in OnDestroy.
    /// </summary>
    public AbsSkill extraSkill;

    /// <summary>
    /// Backing field of CanDrag. When it is false, OnDrag ignores all drag input.
    /// </summary>
    public bool canDrag = true;
    /// <summary>
    /// Overwritten by every Update through GetAimHit.
    /// </summary>
    private AbsShooterHit aimHit = null;
    /// <summary>
    /// The item aimed at on the previous frame. Update uses it to send UnAimed when the target
    /// changes or is lost.
    /// </summary>
    private AbsItem oldAimItem;
    /// <summary>
    /// Index into weapons of the gun in hand. It starts at 0 because Awake equips weapon1 last, and
    /// ChangeC flips it 0↔1.
    /// </summary>
    public int weaponIndex = 0;
    //滑动的灵敏度
    private float dpi;

    /// <summary>
    /// Parent transform that ChangeWeapon moves the outgoing weapon to. When it is null, the old
    /// weapon stays where it was.
    /// </summary>
    public Transform weaponBack;

    /// <summary>
    /// 技能持有
    /// </summary>
    public AbsSkill runningSkill;
    /// <summary>
    /// Per-frame UniRx subscription that moves the grenade or RPG projector while the player aims.
    /// UseSkillCTran disposes it, so leaving the skill state early also stops the updates.
    /// </summary>
    public IDisposable runningSkillDisposable;
    /// <summary>
    /// 狙击枪开镜后的获取屏幕中心点的摄像机
    /// </summary>
    private static Camera aimCamera;

    /// <summary>
    /// 当前的角色操控状态
    /// </summary>
    private bool attacking;
    /// <summary>
    /// Reset to false by ChangeC when switching from Aim, Attack or Stand.
    /// </summary>
    private bool shootingStoped;

    /// <summary>
    /// Raised on every Update with the main aimed item, or null, and with whether GameManager
    /// answered the aim message as an enemy.
    /// </summary>
    public event Action<AbsItem, bool> onAimedTarget;
    public override void Awake()
    {
        base.Awake();
        // bodies is rebuilt from three bone paths of the Bip001 rig: spine, neck and head.
        // Transform.Find returns null for a path the model lacks, and that null is added as is.
        bodies.Clear();
        bodies.Add(selfTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1"));
        bodies.Add(selfTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck"));
        bodies.Add(selfTransform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head"));
        onItemEvent += OnCombatantEvent;

        // Default loadout comes from GameContext. The mission's support weapon may replace one of
        // the two slots below.
        var weapon1Id = GameContext.Instance.player_weapon1;
        var weapon2Id = GameContext.Instance.player_weapon2;
        var playingSceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
        // The support weapon is used only on an untried mission that names one. It takes slot 1
        // when its type matches ShooterData's Weapon1 and its power is higher. Otherwise it takes
        // slot 2 under the same test against Weapon2. Example: support is type 2 with power 80,
        // Weapon1 is type 1, and Weapon2 is type 2 with power 60, so weapon2Id becomes the support
        // id. If neither test passes, the loadout is unchanged.
        if (!playingSceneParam.missionInfo.isTried && !string.IsNullOrEmpty(playingSceneParam.missionInfo.support))
        {
            var support = ShooterData.Instance.GetWeaponInfo(playingSceneParam.missionInfo.support);
            if (support.type == ShooterData.Instance.Weapon1().type && support.power > ShooterData.Instance.Weapon1().power)
            {
                weapon1Id = playingSceneParam.missionInfo.support;
            }
            else if (support.type == ShooterData.Instance.Weapon2().type && support.power > ShooterData.Instance.Weapon2().power)
            {
                weapon2Id = playingSceneParam.missionInfo.support;
            }
        }

        // Weapon creation is nested through callbacks, so weapon2 is requested only after weapon1
        // arrives. Skills, HP, playerTag, camp registration and POWER all wait until both weapons
        // exist.
        AbsWeapon.CreateWeapon(weapon1Id, (weapon1) =>
        {
            AddWeapon(weapon1);
            AbsWeapon.CreateWeapon(weapon2Id, (weapon2) =>
            {
                AddWeapon(weapon2);
                // Equipping weapon2 first and weapon1 second leaves weapon1 in hand and weapon2
                // parked on weaponBack. This matches weaponIndex 0.
                ChangeWeapon(weapon2);
                ChangeWeapon(weapon1);
                // Binds skill slots 0–2 to their HUD icon sprite, cooldown-ring sprite and
                // cooldown message type. SetSkill skips any id that has no SkillInfo data, so an
                // empty slot adds nothing.
                SetSkill(GameContext.Instance.player_skill1, "war_01_item_01", "war_01_item_ring_01", MessageType.UseSkill1);
                SetSkill(GameContext.Instance.player_skill2, "war_01_item_02", "war_01_item_ring_02", MessageType.UseSkill2);
                SetSkill(GameContext.Instance.player_skill3, "war_01_item_03", "war_01_item_ring_03", MessageType.UseSkill3);

                // A failure while creating or starting the extra skill is logged and does not stop
                // the rest of the setup.
                try
                {
                    if (!string.IsNullOrEmpty(GameContext.Instance.player_skill_extra))
                    {
                        extraSkill = AbsSkill.CreateSkill(GameContext.Instance.player_skill_extra);
                        if (extraSkill != null)
                        {
                            extraSkill.user = this;
                            extraSkill.Start();
                        }
                    }
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                // Maximum HP comes from GameContext, while current HP is taken from the "HP" value
                // provider.
                characterInfo.hp = GameContext.Instance.player_hp;
                characterInfo.currentHp = Get<int>("HP");
                playerTag = new PlayerTag(this, characterInfo);
                playerTag.Enabled = true;
                SingletonScript<GameCommander>.Instance.FindCampCommander(camp).AddCombatant(this);
                // Indexing weapons[0] and weapons[1] assumes both AddWeapon calls added their
                // weapon.
                Singleton<TaskManager>.Instance.Submit(new UIPlayerUpdateGun(weapons[0].weaponInfo.icon_id, weapons[1].weaponInfo.icon_id));
                UpdateCart();
                //玩家战力暂时等于两把枪战力累加
                valueDict.Register("POWER", () => weapon1.weaponInfo.power + weapon2.weaponInfo.power);
            });
        });
        // Read regardless of when the weapon callbacks run. Screen.dpi is 0 when the platform
        // cannot report it, and OnDrag then falls back to a fixed divisor.
        dpi = UnityEngine.Screen.dpi;
    }

    /// <summary>
    /// 设置技能函数
    /// </summary>
    /// <param name="skillId">技能编号</param>
    /// <param name="iconName">技能表标</param>
    /// <param name="progressName">显示冷却</param>
    private void SetSkill(string skillId, string iconName, string progressName, MessageType skillMessage)
    {
        // Creates the skill, sets its icon, registers a cooldown ticker of data.cold for the
        // slot's message type, and feeds the cooldown ring through a FuncProgress whose value is
        // computed on demand.
        var data = ShooterData.Instance.GetDataItem<SkillInfo>(skillId);
        if (data != null)
        {
            var skill = AbsSkill.CreateSkill(data);
            AbsSkill.SetSkillIcon(data, iconName);
            AddSkill(skill);
            // The ticker is keyed by message type. TriggerSkill restarts it after each use, and
            // CountDownPercent reports the progress.
            messageTickers.AddTicker(skillMessage, data.cold);
            var tempData = ShooterData.Instance.GetItemInfo(data.ID);
            var dataProvider = new FuncData<float>();
            var icon = GameObjectPool.Instance.FindComponent<UISprite>(iconName);
            var progress = GameObjectPool.Instance.FindComponent<UISprite>(progressName);
            // The provider returns the cooldown fraction and also dims the icon and ring as a side
            // effect. Example: percent 1 with item count 2 gives alpha 1. Percent 1 with count 0,
            // or percent 0.4 with any count, gives alpha 0.5.
            dataProvider.func = () =>
                {
                    var percent = messageTickers.CountDownPercent(skillMessage);

                    if (percent >= 1 && tempData.count > 0)
                    {
                        icon.alpha = 1;
                        progress.alpha = 1;
                    }
                    else
                    {
                        icon.alpha = 0.5f;
                        progress.alpha = 0.5f;
                    }
                    return percent;
                };
            GameObjectPool.Instance.FindComponent<FuncProgress>(progressName).theData = dataProvider;
        }
    }
    public override void Start()
    {
        base.Start();
        // Registers with the PlayerCampCommader found by name. This is separate from the camp
        // registration done in Awake's weapon callback.
        GameObjectPool.Instance.FindComponent<PlayerCampCommader>("_GameCommander").AddCombatant(this);
        // The soldier is placed at the level's player start and immediately sent to the default
        // cover with a Goto state.
        transform.position = PlayerBlindageGroup.Instance.playerStart.position;
        blindage = PlayerBlindageGroup.Instance.defaultBlindage;
        ChangeState(CombatantStateType.Goto, blindage);
    }
    /// <summary>
    /// 战士离开状态时的过渡过程
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator OnTransition(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        // Chooses the clean-up coroutine for leaving Reload, UseSkill or Attack. Other states
        // yield SKIP once.
        IEnumerator coroutine = null;
        switch (stateType)
        {
            case CombatantStateType.Reload:
                coroutine = ReloadCTran();
                break;
            case CombatantStateType.UseSkill:
                coroutine = UseSkillCTran();
                break;
            case CombatantStateType.Attack:
                coroutine = AttackCTran();
                break;
            default:
                break;
        }

        if (coroutine != null)
        {
            // Drains the inner enumerator step by step so that its yields pass through to the
            // state machine unchanged.
            while (coroutine.MoveNext())
            {
                yield return coroutine.Current;
            }
        }
        else
        {
            yield return SKIP;
        }
    }

    public override void Update()
    {
        base.Update();
        // GetAimHit raycasts at most every 0.05 s, so this per-frame call usually reuses the
        // cached hit.
        if (GetAimHit(out aimHit))
        {
            bool isEnemy = false;
            var item = aimHit.gameObject.GetComponent<AbsItem>();
            // Plain hit on an item: the item gets an Aimed message, and GameManager's answer
            // decides the enemy flag for the crosshair task.
            if (item != null && aimHit.extraHit == null)
            {
                isEnemy = SingletonScript<GameManager>.Instance.Handle<bool>(this, item, MessageType.Aimed);
                Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(isEnemy));
                // UnAimed goes to the previous target only when the target changes. On the first
                // aim, oldAimItem is null.
                if (oldAimItem != item)
                {
                    SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
                }
                oldAimItem = item;

            }
            else if (item != null && aimHit.extraHit != null)
            {
                // The ray hit a secondary part. AimedExtra is asked about the part's item, while
                // oldAimItem still tracks the main item.
                var extraItem = aimHit.extraHit.gameObject.GetComponent<AbsItem>();
                isEnemy = SingletonScript<GameManager>.Instance.Handle<bool>(this, extraItem, MessageType.AimedExtra);
                Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(isEnemy));
                if (oldAimItem != item)
                {
                    SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
                }
                oldAimItem = item;
            }
            else
            {
                // The ray hit something that is not an item, which clears the aim just as a miss
                // does.
                Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(false));
                SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
                oldAimItem = null;
            }
            if (onAimedTarget != null)
            {
                // The event receives the main item even in the extra-part case.
                onAimedTarget(item, isEnemy);
            }
        }
        else
        {
            Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(false));
            SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
            oldAimItem = null;
            if (onAimedTarget != null)
            {
                onAimedTarget(null, false);
            }
        }
        if (playerTag != null)
        {
            playerTag.Update();
        }
    }

    void OnDestroy()
    {
        try
        {
            // Clears the extra-skill id so that a later Awake, which checks it for empty, creates
            // no extra skill. Any exception here is swallowed.
            GameContext.Instance.player_skill_extra = string.Empty;
            if (extraSkill != null)
            {
                extraSkill.Stop();
            }
        }
        catch (Exception)
        {
        }
    }

    #region IInputController member

    public virtual bool CanDrag
    {
        get { return canDrag; }
        set { canDrag = value; }
    }

    public void OnDrag(GameObject go, Vector2 delta)
    {
        // Input is ignored while the game is paused (timeScale 0) or while dragging is disabled.
        if (UnityEngine.Time.timeScale > 0 && CanDrag)
        {
            // Each axis component under 1 pixel in magnitude is dropped, and each remaining axis
            // sends its own Rotate call. The divisor is dpi × 1.5, or 200 when dpi is unknown.
            // Example: dpi 320 and delta.x 48 give a yaw of 48 / 480 = 0.1.
            if (delta.x >= 1f)
            {
                Rotate(new Vector3(0, delta.x / (dpi > 0 ? dpi * 1.5f : 200), 0), 1);
            }
            if (delta.y >= 1f)
            {
                // Vertical drag is negated, so a positive delta.y gives a negative pitch. Example:
                // with dpi 0 and delta.y 20, the pitch offset is −0.1.
                Rotate(new Vector3(delta.y * -1f / (dpi > 0 ? dpi * 1.5f : 200), 0, 0), 1);
            }
            if (delta.x <= -1f)
            {
                Rotate(new Vector3(0, delta.x / (dpi > 0 ? dpi * 1.5f : 200), 0), 1);
            }
            if (delta.y <= -1f)
            {
                Rotate(new Vector3(delta.y * -1f / (dpi > 0 ? dpi * 1.5f : 200), 0, 0), 1);
            }
        }
    }
    #endregion

    #region behavior tree api

    /// <summary>
    /// 设置动作信息
    /// </summary>
    /// <param name="animInfo">角色的动画和位置信息</param>
    public override void SetAnimInfo(AnimInfo animInfo)
    {
        base.SetAnimInfo(animInfo);
        // Moves the current weapon onto the new animation's hand bone with zeroed local position
        // and rotation. The camera then receives the same animation info.
        if (weapon != null)
        {
            weapon.transform.parent = animInfo.handTrans;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
        }
        SingletonScript<CameraAction>.Instance.SetAnimInfo(animInfo);
    }

    void SetCurrentAction(ICameraAction cameraAction, params object[] messages)
    {
    }

    private void Rotate(Vector3 offset, float t)
    {
        CameraAction.Instance.Rotate(offset, t);
    }

    private void Move(Vector3 offset, float t)
    {
        // Lerps toward the position plus the offset rotated by the main camera. With t = 1 the
        // whole offset is applied at once.
        transform.position = Vector3.Lerp(transform.position, transform.position + Camera.mainCamera.transform.localRotation * offset, t);
        animation.CrossFade("stand_run_left");
    }

    #endregion
    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        // On a hit: blood effect at the hit point, a UI hurt task, and a light camera shake of
        // 0.03.
        switchMessage.Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (item, hit) =>
        {
            SingletonScript<EffectsManager>.Instance.Effect(hit.point, hit.gameObject.transform.rotation, EffectsManager.EffectType.FX_Bloodshot_01, 0.3f);
            Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(item));
            //受击震动
            SingletonScript<ShooterGameTricker>.Instance.shakeScale = .03f;
            SingletonScript<ShooterGameTricker>.Instance.startShake = true;
        }).Case<Vector3>(MessageType.Explode, (position) =>
        {
            // The explosion shake weakens with distance: scale = max(1 − d/20, 0.2). Example: d =
            // 5 gives 0.75, while d = 18 gives 0.1 and is raised to 0.2. Any distance of 16 or
            // more gives the 0.2 floor.
            SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1 - (Vector3.Distance(position, selfTransform.position) / 20f), 0.2f);
            SingletonScript<ShooterGameTricker>.Instance.startShake = true;
        }).Case<AbsSkillItem>(MessageType.Explode, (skillItem) =>
        {
            // Same falloff as above, measured from the exploding skill object.
            SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1 - (Vector3.Distance(skillItem.gameObject.transform.position, selfTransform.position) / 20f), 0.2f);
            SingletonScript<ShooterGameTricker>.Instance.startShake = true;
        }).Case<AbsCombatantController>(MessageType.Explode, (contronller) =>
        {
            // Same falloff as above, measured from the exploding combatant.
            SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1 - (Vector3.Distance(contronller.gameObject.transform.position, selfTransform.position) / 20f), 0.2f);
            SingletonScript<ShooterGameTricker>.Instance.startShake = true;
        }).Case<GrenadeSkill>(MessageType.Warning, (theSkill) =>
        {
            // Grenade and RPG warnings each show their own warning widget for 3 seconds.
            Singleton<TaskManager>.Instance.Submit(new UIWarningTask("war_01_warning101", 3f));
        }).Case<RpgSkill>(MessageType.Warning, (theSkill) =>
        {
            Singleton<TaskManager>.Instance.Submit(new UIWarningTask("war_01_warning102", 3f));
        }).Case<bool>(MessageType.IsShow, () =>
        {
            // Reports the soldier as hidden while it is in the Crouch state.
            if (CurrentEnum == CombatantStateType.Crouch)
            {
                return false;
            }
            return true;
        });

        // Unmatched messages fall through to the base handler after the local cases.
        base.Handle<T>(source, switchMessage);
    }

    void OnCombatantEvent(AbsItemController<CombatantStateType> item, CombatantStateType itemStateType)
    {

    }

    #region 战士状态

    /// <summary>
    /// 战士开始攻击行为
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator AttackC()
    {
        // Flags assault (type 1) or sniper (type 2) use in GameContext. Other weapon types set
        // nothing.
        switch (weapon.weaponInfo.type)
        {
            case 1:
                GameContext.Instance.og_assault_used = true;
                break;
            case 2:
                GameContext.Instance.og_sniper_used = true;
                break;
            default:
                break;
        }
        // Loops until AttackCTran or ChangeC clears Attacking. Each pass runs one full weapon.Use
        // sequence.
        while (Attacking)
        {
            if (weapon != null)
            {
                var iter = weapon.Use(this);
                while (iter.MoveNext())
                {
                    yield return iter.Current;
                }
                if (weapon is SniperGun)
                {
                    // The sniper's bullet sound plays after each completed shot sequence.
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_bullet");
                }
            }
            // Yields one frame per pass, so the loop cannot spin within a single frame even if Use
            // yields nothing.
            yield return null;
        }
    }

    /// <summary>
    /// 战士停止攻击行为
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public IEnumerator AttackCTran()
    {
        // Ends the AttackC loop at its next check.
        Attacking = false;
        yield return SKIP;
    }

    /// <summary>
    /// 战士开始瞄准
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator AimC()
    {
        // Aiming is the base Show process, driven step by step.
        IEnumerator iter = Show();
        while (iter.MoveNext())
        {
            yield return iter.Current;
        }
    }

    /// <summary>
    /// 战士后坐力反馈
    /// </summary>
    /// <param name="weapon">武器控制接口</param>
    public override void Recoil(IWeapon weapon)
    {
        // Each shot scales the crosshair, kicks the camera by 0.1 and refreshes the ammo display.
        Singleton<TaskManager>.Instance.Submit(new UICrossHairScaleTask());
        CameraAction.Instance.Recoil(0.1f);
        UpdateCart();
    }
    /// <summary>
    /// 战士射击对象
    /// </summary>
    /// <param name="weapon">武器控制接口</param>
    public override void Damage(IWeapon weapon)
    {
        // Damage goes to whatever the cached aim ray hits. The shot counter rises even when
        // nothing is hit.
        AbsShooterHit hit = null;
        if (GetAimHit(out hit))
        {
            SingletonScript<GameManager>.Instance.Attack(hit.gameObject, gameObject, hit);
        }
        GameContext.Instance.og_shot_count++;
        UpdateCart();
    }

    public override bool IsShowTrajectory()
    {
        // Sniper shots never show a tracer.
        if (weapon is SniperGun)
        {
            return false;
        }
        AbsShooterHit hit = null;
        if (GetAimHit(out hit))
        {
            // Other weapons hide the tracer when GameCommander reports that this shot's ATK damage
            // is the last shot on the aimed combatant.
            int damageValue = GetWithParams<int>("ATK", hit);
            var item = hit.gameObject.GetComponent<AbsItem>();
            // Only items that are AbsItemController<CombatantStateType> are cast to
            // AbsCombatantController. Any other item is passed as null.
            var commbatant = item is AbsItemController<CombatantStateType> ? item as AbsCombatantController : null;
            if (SingletonScript<GameCommander>.Instance.IsLastShoot(this, commbatant, damageValue))
            {
                return false;
            }
        }
        return base.IsShowTrajectory();
    }

    public override bool IsShowFire()
    {
        // The muzzle fire follows the same rules as the tracer.
        return IsShowTrajectory();
    }
    private void UpdateCart()
    {
        // Publishes the current ammo under "og_cart_current" and the magazine size under
        // "og_cart". A weapon must be equipped.
        GameContext.Instance.SetKv("og_cart_current", weapon.GetWeaponInfo().currentCart);
        GameContext.Instance.SetKv("og_cart", weapon.GetWeaponInfo().cart);
    }
    /// <summary>
    /// 战士开始换弹夹
    /// </summary>
    /// <param name="weapon">武器控制接口</param>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator ReloadC(IWeapon weapon)
    {
        // Reloads only when the magazine is not full. Otherwise the coroutine yields SKIP once.
        if (weapon.GetWeaponInfo().currentCart < weapon.GetWeaponInfo().cart)
        {
            CameraOut();
            var info = weapon.GetWeaponInfo();
            float leftReloadTime = info.rld;
            combatantAnimation.CrossFade(currentAnimInfo.reloadAnim);
            Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(true, leftReloadTime));
            // Counts down info.rld seconds of scaled time, one frame per step. The loop continues
            // while the timer is ≥ 0, so it ends on the first frame the timer goes negative.
            // Example: rld 2 at 60 fps takes about 121 frames.
            while (leftReloadTime >= 0)
            {
                leftReloadTime -= UnityEngine.Time.deltaTime;
                yield return null;
            }
            Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0));
            // The refill happens only after the countdown completes. If the state is left earlier,
            // ReloadCTran only hides the UI and the magazine stays as it was.
            info.currentCart = info.cart;
            UpdateCart();
        }
        else
        {
            yield return SKIP;
        }
    }
    /// <summary>
    /// 战士结束换弹夹
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public IEnumerator ReloadCTran()
    {
        Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0));
        UpdateCart();
        yield return SKIP;
    }

    /// <summary>
    /// 获取玩家（生命体）瞄准的世界坐标位置
    /// </summary>
    /// <returns>生命体瞄准的世界坐标位置</returns>
    public override Vector3 GetAimPosition()
    {
        AbsShooterHit hit = null;
        if (GetAimHit(out hit))
        {
            // A miss returns Vector3.zero, which callers cannot tell apart from a real hit at the
            // world origin.
            return hit.point;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// 战士开始切换武器
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator ChangeC()
    {
        // Uses the crouched change clip by default. The standing clip is chosen when the previous
        // state was Idle, Aim, Attack or Stand, or when it was Change and the current clip name
        // contains "stand". Crouch keeps the crouched clip.
        string showAnim = currentAnimInfo.hideChangeAnim;
        string hideAnim = currentAnimInfo.hideAnim;
        switch (TempLastEnum)
        {
            case CombatantStateType.Idle:
                showAnim = currentAnimInfo.showChangeAnim;
                break;
            case CombatantStateType.Aim:
            case CombatantStateType.Attack:
            case CombatantStateType.Stand:
                showAnim = currentAnimInfo.showChangeAnim;
                shootingStoped = false;
                // Switching from an aiming or firing state also ends any AttackC loop.
                Attacking = false;
                break;
            case CombatantStateType.Change:
                if (combatantAnimation.currentAnim.Contains("stand"))
                {
                    showAnim = currentAnimInfo.showChangeAnim;
                }
                break;
            case CombatantStateType.Crouch:
                break;
            default:
                break;
        }

        combatantAnimation.CrossFade(showAnim);
        // The type is captured before the swap, so both waits depend on the weapon being put away.
        // Example: standing with a type-2 weapon gives no wait before the swap and 0.5 s after it.
        // Any other type waits 0.3 s before the swap and none after.
        int weaponType = weapon.weaponInfo.type;
        switch (weaponType)
        {
            case 2:
                //蹲下换枪的时候加校正
                if (showAnim.Contains("crouch"))
                {
                    yield return new WaitForSeconds(0.3f);
                }
                break;
            default:
                yield return new WaitForSeconds(0.3f);
                break;
        }
        int lastIndex = weaponIndex;
        // weaponIndex flips 0↔1, and the UI receives the new gun's icon first and the old gun's
        // icon second.
        weaponIndex = weaponIndex == 0 ? 1 : 0;
        ChangeWeapon(weapons[weaponIndex]);
        Singleton<TaskManager>.Instance.Submit(new UIPlayerUpdateGun(weapons[weaponIndex].weaponInfo.icon_id, weapons[lastIndex].weaponInfo.icon_id));
        UpdateCart();
        switch (weaponType)
        {
            case 2:
                yield return new WaitForSeconds(0.5f);
                break;
            default:
                break;
        }
        if (!string.IsNullOrEmpty(hideAnim))
        {
            // Returns to the cover pose captured at the start, when there is one.
            combatantAnimation.CrossFade(hideAnim);
        }
        yield return SKIP;
    }

    /// <summary>
    /// 切换到指定武器，当前武器挂到背后
    /// </summary>
    /// <param name="weapon">武器控制接口</param>
    public override void ChangeWeapon(IWeapon weapon)
    {
        // The outgoing weapon is parked on weaponBack with a zeroed pose. It is not deactivated
        // here.
        if (this.weapon != null && weaponBack != null)
        {
            this.weapon.gameObject.transform.parent = weaponBack;
            this.weapon.gameObject.transform.localPosition = Vector3.zero;
            this.weapon.gameObject.transform.localEulerAngles = Vector3.zero;
        }
        var newWeapon = (AbsWeapon)weapon;
        // The new weapon goes to the current hand bone, or to the scene root when no animation
        // info has been set yet.
        newWeapon.gameObject.transform.parent = currentAnimInfo != null ? currentAnimInfo.handTrans : null;
        newWeapon.gameObject.transform.localPosition = Vector3.zero;
        newWeapon.gameObject.transform.localEulerAngles = Vector3.zero;
        newWeapon.gameObject.SetActiveRecursively(true);
        // this.weapon is set before base.ChangeWeapon so that the base and the following lines see
        // the new weapon.
        this.weapon = newWeapon;
        base.ChangeWeapon(weapon);
        // Recoil clip speed = clip length / gun Interval, so one recoil animation spans one shot
        // interval. Example: a 0.5 s clip with Interval 0.1 plays at speed 5. The weapon must be
        // an AbsGun.
        combatantAnimation.animation[currentAnimInfo.recoilAnim].speed = combatantAnimation.animation[currentAnimInfo.recoilAnim].length / ((AbsGun)weapon).Interval;
        SingletonScript<CameraAction>.Instance.SetAcc(weapon.GetWeaponInfo().acc);
        // After 0.3 s, an empty magazine on whichever weapon is equipped then triggers an
        // automatic reload task.
        SingletonScript<Handler>.Instance.HandleDelay((info) =>
        {
            if (this.weapon.weaponInfo.currentCart <= 0)
            {
                Singleton<TaskManager>.Instance.Submit(new PlayerReloadTask());
            }
        }, 0.3f);
    }

    /// <summary>
    /// 添加武器
    /// </summary>
    /// <param name="weapon">武器</param>
    public virtual void AddWeapon(AbsWeapon weapon)
    {
        // Null and already-listed weapons are ignored.
        if (!weapons.Contains(weapon) && weapon != null)
        {
            // New weapons start inactive on the hand bone with a random trajectory. ChangeWeapon
            // later activates the one in use.
            weapon.isRandomTrajectory = true;
            weapon.gameObject.transform.parent = currentAnimInfo.handTrans;
            weapon.gameObject.transform.localPosition = Vector3.zero;
            weapon.gameObject.transform.localEulerAngles = Vector3.zero;
            weapon.gameObject.SetActiveRecursively(false);
            weapons.Add(weapon);
            if (weapon is SniperGun)
            {
                var sniperGun = (SniperGun)weapon;
                // The player's sniper gun has its laser line object destroyed and the reference
                // cleared.
                Destroy(sniperGun.laserLine);
                sniperGun.laserLine = null;
            }
        }
    }

    /// <summary>
    /// 移除并销毁武器
    /// </summary>
    /// <param name="weapon">武器</param>
    public virtual void RemoveWeapon(AbsWeapon weapon)
    {
        // The weapon's GameObject is destroyed whether or not it was in the list.
        if (weapon != null)
        {
            if (weapons.Contains(weapon))
            {
                weapons.Remove(weapon);
            }
            Destroy(weapon.gameObject);
        }
    }

    /// <summary>
    /// 战士从掩体后探出
    /// </summary>
    /// <param name="blindage">掩体 接口</param>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator ShowC(IBlindage blindage)
    {
        var currentAnim = combatantAnimation.currentAnim;
        // When the current clip is already a standing shoot, fire or crouch-to-stand clip, the
        // show animation and its 0.3 s wait are skipped.
        if (currentAnim == "stand_shoot_left" || currentAnim == "stand_shoot_right"
            || currentAnim == "crouch2stand_left" || currentAnim == "crouch2stand_right"
            || currentAnim == "stand_fire_left" || currentAnim == "stand_fire_right")
        {
            CameraIn();
        }
        else
        {
            combatantAnimation.CrossFade(currentAnimInfo.showAnim, 0.25f);
            CameraIn();
            yield return new WaitForSeconds(0.3f);
        }
        // Both paths end by blending into the shoot clip over 0.25 s.
        combatantAnimation.CrossFade(currentAnimInfo.shootAnim, 0.25f);
    }

    /// <summary>
    /// 战士躲回掩体后
    /// </summary>
    /// <param name="blindage">掩体 接口</param>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator HideC(IBlindage blindage)
    {
        // Leaving the aim camera comes first, then the hide clip.
        CameraOut();
        combatantAnimation.CrossFade(currentAnimInfo.hideAnim);
        yield return SKIP;
    }

    /// <summary>
    /// 战士死亡
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator DieC(params object[] messageParams)
    {
        // Death turns everything off: the Unity component (which stops Update), the running flag,
        // the NavMeshAgent and the behavior tree.
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_dead", false);
        CameraOut();
        enabled = false;
        running = false;
        navMeshAgent.enabled = false;
        behaviorTree.started = false;
        yield return SKIP;
    }

    public override void OnArrive(IBlindage blindage)
    {
        // The blindage must be an AbsBlindage. war_01_btn52 and its box are shown only when a
        // previous cover exists, and war_01_btn51 and its box only when a next cover exists.
        AbsBlindage abs = (AbsBlindage)blindage;
        SingletonScript<CameraAction>.Instance.SetBlindageInfo(abs.blindageInfo);
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52", abs.LastBlindage != null));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51", abs.NextBlindage != null));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52box", abs.LastBlindage != null));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51box", abs.NextBlindage != null));
        base.OnArrive(blindage);

        // Arriving at cover with an empty magazine starts a reload 0.3 s later.
        SingletonScript<Handler>.Instance.HandleDelay((info) =>
        {
            if (weapon.weaponInfo.currentCart <= 0)
            {
                Singleton<TaskManager>.Instance.Submit(new PlayerReloadTask());
            }
        }, 0.3f);
    }

    /// <summary>
    /// 生命物体的运作，状态机每一帧跑是和他的行为
    /// </summary>
    /// <param name="stateType">当前状态</param>
    /// <returns>运作结果</returns>
    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        // Publishes the state of every tick to GameContext before running the base tick.
        GameContext.Instance.playerState = stateType;
        var iter = base.OnTick(stateType, input);
        while (iter.MoveNext())
        {
            yield return iter.Current;
        }
    }
    #endregion

    #region skill
    public override bool IsSkillAvailable(int index)
    {
        var skill = GetSkill(index);
        // The base check decides first. A skill the base rejects is never made available here.
        var available = base.IsSkillAvailable(index);
        if (!available)
        {
            return available;
        }
        // For slots 0–2, extra charges greater than 0 make the skill available. Without charges,
        // an owned count ≤ 0 makes it unavailable. Other indexes keep the base result.
        switch (index)
        {
            case 0:
                if (GameContext.Instance.player_skill1_extra > 0)
                {
                    available = true;
                }
                else
                {
                    var tempData1 = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
                    if (tempData1.count <= 0)
                    {
                        available = false;
                    }
                }
                break;
            case 1:
                if (GameContext.Instance.player_skill2_extra > 0)
                {
                    available = true;
                }
                else
                {
                    var tempData2 = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
                    if (tempData2.count <= 0)
                    {
                        available = false;
                    }
                }
                break;
            case 2:
                if (GameContext.Instance.player_skill3_extra > 0)
                {
                    available = true;
                }
                else
                {
                    var tempData3 = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
                    if (tempData3.count <= 0)
                    {
                        available = false;
                    }
                }
                break;
        }
        return available;

    }

    #region 战士状态
    /// <summary>
    /// 战士使用技能过程
    /// </summary>
    /// <param name="skill">技能</param>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator UseSkillC(AbsSkill skill)
    {
        // Dispatches to the coroutine for the skill's type. A type with no matching case yields
        // SKIP once.
        var iter = ShooterMessageHelper.OnTypeC(skill)
            .Case<GrenadeSkill>(UseGrenade)
            .Case<HealSkill>(UseHeal)
            .Case<RpgSkill>(UseRpg)
            .Case<BomberSkill>(UseBomber)
            .coroutine;
        if (iter != null)
        {
            while (iter.MoveNext())
            {
                yield return iter.Current;
            }
        }
        else
        {
            yield return SKIP;
        }
        // Consumption runs only after the skill coroutine finishes. An extra charge is spent
        // first, and otherwise one owned item is used. Example: skill1_extra 1 with count 3 leaves
        // extra 0 and count 3, and the next use leaves count 2.
        switch (GetSkillIndex(skill))
        {
            case 0:
                if (GameContext.Instance.player_skill1_extra > 0)
                {
                    GameContext.Instance.player_skill1_extra--;
                }
                else
                {
                    var tempData1 = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
                    ShooterData.Instance.UpdateItemInfo("Use", tempData1, -1, true, true);
                }
                break;
            case 1:
                if (GameContext.Instance.player_skill2_extra > 0)
                {
                    GameContext.Instance.player_skill2_extra--;
                }
                else
                {
                    var tempData2 = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
                    ShooterData.Instance.UpdateItemInfo("Use", tempData2, -1, true, true);
                }
                break;
            case 2:
                if (GameContext.Instance.player_skill3_extra > 0)
                {
                    GameContext.Instance.player_skill3_extra--;
                }
                else
                {
                    var tempData3 = ShooterData.Instance.GetItemInfo(skill.skillInfo.ID);
                    ShooterData.Instance.UpdateItemInfo("Use", tempData3, -1, true, true);
                }
                break;
        }
        // Logs the used skill id together with the install day and the highest mission from
        // GameContext.
        Singleton<FlurryLogger>.Instance.Booster_Use(skill.skillInfo.ID, GameContext.Instance.st_install_day, GameContext.Instance.st_mission_max);

    }


    /// <summary>
    /// 战士使用技能切换武器过程
    /// </summary>
    /// <returns>状态运行过程，可迭代</returns>
    public virtual IEnumerator UseSkillCTran()
    {
        // Hides the progress bar, stops the projector subscription, and turns off the projector
        // (and the grenade held in hand) of the interrupted skill.
        Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0));
        if (runningSkillDisposable != null)
        {
            runningSkillDisposable.Dispose();
            runningSkillDisposable = null;
        }
        ShooterMessageHelper.OnType(runningSkill)
                    .Case<GrenadeSkill>((theSkill) =>
                    {
                        theSkill.EnableProjector(false);
                        theSkill.EnableGrenade(currentAnimInfo.throwHandTrans, false);
                    }).Case<RpgSkill>((theSkill) =>
                    {
                        theSkill.EnableProjector(false);
                    }).Case<BomberSkill>((theSkill) =>
                    {
                        theSkill.EnableProjector(false);
                    });
        yield return SKIP;
    }

    private void TriggerSkill(AbsSkill skill)
    {
        // Finds the skill's slot by Equals and restarts that slot's cooldown ticker. Skills
        // outside the first three slots start no cooldown.
        for (int i = 0; i < skills.Count; i++)
        {
            if (skill.Equals(skills[i]))
            {
                switch (i)
                {
                    case 0:
                        messageTickers.Trigger(MessageType.UseSkill1);
                        break;
                    case 1:
                        messageTickers.Trigger(MessageType.UseSkill2);
                        break;
                    case 2:
                        messageTickers.Trigger(MessageType.UseSkill3);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 使用手雷
    /// </summary>
    IEnumerator UseGrenade(GrenadeSkill theSkill)
    {
        // Sets runningSkill first so that UseSkillCTran can clean up if the throw is interrupted.
        combatantAnimation.CrossFade(currentAnimInfo.hideAnim);
        runningSkill = theSkill;
        CameraOut();
        theSkill.srcPosition = selfTransform.position;
        theSkill.EnableProjector(true);
        theSkill.EnableGrenade(currentAnimInfo.throwHandTrans, true);
        // The projector target is the aim hit, or a point 50 units along the aim ray when the hit
        // is missing or farther away.
        var dstPosition = GetProjectorPoint(50);
        theSkill.InitProjector(dstPosition);
        // Each frame the target eases 10% toward the current aim point unless it is already within
        // 0.1. Example: target (0,0,0) and aim (10,0,0) give (1,0,0) on the next frame.
        var disposable = Observable.EveryUpdate().Subscribe(a =>
        {
            var dstPoint = GetProjectorPoint(50);
            if (Vector3.Distance(dstPosition, dstPoint) > 0.1f)
            {
                dstPosition = Vector3.Lerp(dstPosition, dstPoint, 0.1f);
            }
            theSkill.UpdateProjector(dstPosition);
        });
        runningSkillDisposable = disposable;
        Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(true, 3));
        yield return new WaitForSeconds(0.5f);
        Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0));
        combatantAnimation.CrossFade(currentAnimInfo.throwAnim);

        yield return new WaitForSeconds(0.3f);
        // At release the projector stops, the grenade in hand is hidden, and the throw starts at
        // the hand bone and lands at the last eased point.
        disposable.Dispose();
        runningSkillDisposable = null;
        theSkill.EnableGrenade(currentAnimInfo.throwHandTrans, false);
        theSkill.srcPosition = currentAnimInfo.throwHandTrans.position;
        theSkill.dstPosition = dstPosition;
        theSkill.Start();
        GameContext.Instance.og_grenade_used++;
        yield return new WaitForSeconds(0.3f);
        // Re-equipping the same weapon puts it back on the hand bone and reruns the recoil,
        // accuracy and empty-magazine setup.
        ChangeWeapon(weapon);
        TriggerSkill(theSkill);
        runningSkill = null;
    }

    /// <summary>
    /// 使用轰炸
    /// </summary>
    IEnumerator UseBomber(BomberSkill theSkill)
    {
        combatantAnimation.CrossFade(currentAnimInfo.hideAnim);
        runningSkill = theSkill;
        CameraOut();
        Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(true, 0.5f));
        AbsShooterHit hit = null;
        // The target is read once here, before the 0.8 s throw clip. Aim movement during the throw
        // does not change where the bomber strikes.
        GetAimHit(out hit);
        combatantAnimation.CrossFade(currentAnimInfo.throwAnim);
        yield return new WaitForSeconds(0.8f);
        theSkill.srcPosition = selfTransform.position;
        theSkill.dstPosition = hit.point;
        theSkill.Start();
        TriggerSkill(theSkill);
        runningSkill = null;
        GameContext.Instance.og_bomber_used++;

        yield return new WaitForSeconds(0.5f);
        Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0));

    }
    /// <summary>
    /// 使用回血
    /// </summary>
    IEnumerator UseHeal(HealSkill theSkill)
    {
        CameraOut();
        // A heal at or below 5% HP is counted. The float cast avoids integer division. Example: 10
        // out of 200 HP is 0.05 and counts.
        if (((float)characterInfo.currentHp / Get<int>("HP")) <= 0.05f)
        {
            GameContext.Instance.st_heal_intime++;
        }
        theSkill.target = this;
        theSkill.Start();
        TriggerSkill(theSkill);
        yield return SKIP;
    }
    /// <summary>
    /// 使用炸弹
    /// </summary>
    IEnumerator UseRpg(RpgSkill theSkill)
    {
        AbsShooterHit hit = null;
        var currentWeapon = CurrentWeapon();
        var oldClip = currentAnimInfo.showChangeAnim;
        // Picks the change clip from LastEnum. Crouch uses the crouched clip, and all other cases
        // use the standing clip.
        switch (LastEnum)
        {
            case CombatantStateType.Idle:
                oldClip = currentAnimInfo.showChangeAnim;
                break;
            case CombatantStateType.Aim:
            case CombatantStateType.Attack:
            case CombatantStateType.Stand:
                oldClip = currentAnimInfo.showChangeAnim;
                break;
            case CombatantStateType.Change:
                break;
            case CombatantStateType.Crouch:
                oldClip = currentAnimInfo.hideChangeAnim;
                break;

        }
        combatantAnimation.CrossFade(oldClip);
        yield return new WaitForSeconds(0.3f);
        if (GetAimHit(out hit))
        {
            SingletonScript<CameraAction>.Instance.SetCurrentAction(typeof(AimAction), hit.point);
        }
        else
        {
            SingletonScript<CameraAction>.Instance.SetCurrentAction(typeof(AimAction));
        }
        // The RPG replaces the current gun for the skill. The gun saved above is re-equipped after
        // firing.
        ChangeWeapon(rpg);
        combatantAnimation.CrossFade(currentAnimInfo.rpgAnim);
        theSkill.EnableProjector(true);
        GetAimHit(out hit);
        if (hit != null)
        {
            theSkill.InitProjector(hit.point);
        }
        // The lambda writes the captured hit, so the projector follows the latest aim point each
        // frame for 3 seconds.
        var disposable = Observable.EveryUpdate().Subscribe(a =>
        {
            GetAimHit(out hit);
            if (hit != null)
            {
                theSkill.UpdateProjector(hit.point);
            }
        });
        runningSkillDisposable = disposable;
        yield return new WaitForSeconds(3);
        disposable.Dispose();
        runningSkillDisposable = null;
        // Fires only when something is hit closer than 100 units. The missile comes from the RPG's
        // Rpg component.
        if (GetAimHit(out hit) && hit.distance < 100)
        {
            theSkill.target = hit.point;
            theSkill.firePosition = rpg.firePosition;
            theSkill.missile = rpg.GetComponent<Rpg>().missile;
            theSkill.Start();
        }
        yield return new WaitForSeconds(0.3f);
        ChangeWeapon(currentWeapon);
        TriggerSkill(theSkill);
    }
    #endregion
    #endregion


    /// <summary>
    /// 只给玩家战士使用的技能，开启摄像机切镜头过程
    /// </summary>
    public virtual void CameraIn()
    {
        // Does nothing without an equipped weapon that has weapon info.
        if (weapon != null && weapon.weaponInfo != null)
        {
            SingletonScript<ShooterGameTricker>.Instance.idleTime = SingletonScript<ShooterGameTricker>.Instance.idleTime;

            System.Type dest = typeof(AimAction);
            // Type 2 (sniper) plays the zoom sound, switches to SniperAction and shows only the
            // sniper overlay. All other types use AimAction with the aim overlay.
            switch (weapon.weaponInfo.type)
            {
                case 2:
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_zoomin");
                    dest = typeof(SniperAction);
                    Singleton<TaskManager>.Instance.Submit(new UIShowSniperUITask(true));
                    Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
                    break;
                default:
                    dest = typeof(AimAction);
                    Singleton<TaskManager>.Instance.Submit(new UIShowSniperUITask(false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(true));
                    break;
            }
            AbsShooterHit hit = null;
            // The camera action receives the aim point when the ray hits, and no target otherwise.
            if (GetAimHit(out hit))
            {
                SingletonScript<CameraAction>.Instance.SetCurrentAction(dest, hit.point);
            }
            else
            {
                SingletonScript<CameraAction>.Instance.SetCurrentAction(dest);
            }
        }
    }

    /// <summary>
    /// 只给玩家战士使用的技能，关闭摄像机切镜头过程
    /// </summary>
    public virtual void CameraOut()
    {
        if (weapon != null && weapon.weaponInfo != null)
        {
            // The idle delay comes from sniperOutTime for type 2 and from idleInTime for other
            // types. Both show the idle overlay.
            switch (weapon.weaponInfo.type)
            {
                case 2:
                    SingletonScript<ShooterGameTricker>.Instance.idleTime = SingletonScript<ShooterGameTricker>.Instance.sniperOutTime;
                    Singleton<TaskManager>.Instance.Submit(new UIShowSniperUITask(false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
                    Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
                    break;
                default:
                    SingletonScript<ShooterGameTricker>.Instance.idleTime = SingletonScript<ShooterGameTricker>.Instance.idleInTime;
                    Singleton<TaskManager>.Instance.Submit(new UIShowSniperUITask(false));
                    Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
                    Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
                    break;
            }
            AbsShooterHit hit = null;

            // The zoom-out sound depends on the camera's current action, not on the weapon type.
            if (SingletonScript<CameraAction>.Instance.currentAction is SniperAction)
            {
                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_zoomout");
            }

            if (GetAimHit(out hit))
            {
                SingletonScript<CameraAction>.Instance.SetCurrentAction(typeof(IdleAction), hit.point);
            }
            else
            {
                SingletonScript<CameraAction>.Instance.SetCurrentAction(typeof(IdleAction));
            }
        }
    }

    /// <summary>
    /// 去一个 掩体 容器 的过程（注：比触屏最大的区别是要播放动画）
    /// </summary>
    /// <param name="targetBlindage">掩体 接口</param>
    /// <returns>状态运行过程，可迭代</returns>
    public override IEnumerator GotoC(IBlindage targetBlindage)
    {
        // Hides both cover-move buttons for the trip. OnArrive shows them again based on the
        // neighbouring covers.
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51", false));

        CameraOut();
        IEnumerator iter = base.GotoC(targetBlindage);
        while (iter.MoveNext())
        {
            yield return iter.Current;
        }
    }
    #region aim raycast
    /// <summary>
    /// −1 means "not computed yet". On first use it becomes the mask that excludes the Player,
    /// DummyLookAt and IK layers. All these static fields are shared by every instance.
    /// </summary>
    private static int layerMask = -1;
    private static AbsShooterHit sHit = null;
    private static bool sResult = false;
    private static float sLastHitTime = 0;
    private static bool sForceHit = false;
    private static Vector2 aimPosition = Vector2.zero;

    /// <summary>
    /// While forceHit is true, GetAimHit returns the given hit and true without raycasting.
    /// ForceHit(false) leaves sResult false and sHit set to the argument until the next raycast.
    /// </summary>
    public static void ForceHit(bool forceHit, AbsShooterHit hit = null)
    {
        sForceHit = forceHit;
        sResult = forceHit;
        sHit = hit;
    }


    /// <summary>
    /// Raycasts at most once per 0.05 s of real time, so the throttle also works while paused.
    /// Example: calls at 1.00, 1.03 and 1.06 raycast at 1.00 and 1.06, while 1.03 reuses the cached
    /// result.
    /// </summary>
    public static bool GetAimHit(out AbsShooterHit hit)
    {
        if (sForceHit)
        {
            hit = sHit;
            return true;
        }
        if (Time.realtimeSinceStartup - sLastHitTime > 0.05f)
        {
            sLastHitTime = Time.realtimeSinceStartup;
            if (layerMask == -1)
            {
                layerMask = LayerHelper.ExceptLayer(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("DummyLookAt"), LayerMask.NameToLayer("IK"));
            }
            if (aimCamera == null)
            {
                // The camera is found by name once and then reused.
                aimCamera = GameObjectPool.Instance.FindComponent<Camera>("PlayerCamera");
            }
            var result = ShooterHitHelper.Raycast(aimCamera.ScreenPointToRay(GetAimScreenPosition()), out hit, layerMask);
            sHit = hit;
            sResult = result;
            return result;
        }
        hit = sHit;
        return sResult;
    }

    public static Vector3 GetProjectorPoint(float distance)
    {
        AbsShooterHit hit = null;
        // With no hit, or a hit farther than distance, the result is the point at that distance
        // along the Camera.main ray. Example: distance 50 with a hit at 80 gives the point 50
        // units out.
        if (!GetAimHit(out hit) || hit.distance > distance)
        {
            var ray = Camera.main.ScreenPointToRay(GetAimScreenPosition());
            return ray.origin + ray.direction.normalized * distance;
        }
        return hit.point;
    }

    #endregion


    #region private method

    /// <summary>
    /// 获取屏幕瞄准点
    /// </summary>
    /// <returns>屏幕瞄准点坐标</returns>
    public static Vector2 GetAimScreenPosition()
    {
        // The screen centre is computed once and cached. Vector2.zero serves as the "not yet set"
        // marker.
        if (aimPosition == Vector2.zero)
        {
            aimPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
        }
        return aimPosition;
    }

    public void Zoom(float value)
    {
    }

    /// <summary>
    /// 震动幅度
    /// </summary>
    /// <param name="value">0-1之间</param>
    public void Shake(float value)
    {
        SingletonScript<CameraAction>.Instance.Shake(value);
    }

    public void ResetSight()
    {
    }

    /// <summary>
    /// AttackC reads this on every loop pass. Setting it to false ends the attack after the current
    /// shot sequence.
    /// </summary>
    public bool Attacking
    {
        get
        {
            return attacking;
        }
        set
        {
            attacking = value;
        }
    }


    #endregion
    public override bool IsShowDamage()
    {
        return false;
    }

    public virtual void OnComboTrigger()
    {
        // Requires playerTag, which exists only after both weapons have loaded in Awake.
        playerTag.combo.ComboTrigger();
    }
}
