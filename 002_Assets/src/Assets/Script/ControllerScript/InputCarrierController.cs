/*
 * A player-controlled carrier that turns keyboard keys, screen drags and aim raycasts into tasks
 * for the task manager, messages for the game manager and camera rotation. Awake reads the extra
 * skill, hit points and shield cooldown from GameContext, hides the item HUD widgets and binds the
 * shield icon to the shield cooldown. Every Update polls keys, resolves the aimed item and sends
 * Aimed, AimedExtra or UnAimed through GameManager. AttackC fires the weapon while Attacking is
 * true, and AttackCTran clears the flag when the Attack state is left. A shield coroutine sets
 * isShield, which scales down hit point loss in OnValueDictChange.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Tasks;
using Jalrinor.Excel;
using System;
using Jalrinor.Event;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Messages.Fsm;
using Jalrinor.Fsm;
using Jalrinor.Shooter.Skills;

/// <summary>
/// 玩家载具，要能接收消息输入
/// </summary>
public class InputCarrierController : AbsCarrierController, IInputController {

    /// <summary>
    /// Built in Awake from this carrier and its characterInfo, updated at the end of every Update,
    /// and its combo is fired by OnComboTrigger.
    /// </summary>
    public PlayerTag playerTag;
    public Rotater rotater;
    /// <summary>
    /// Created in Awake from the skill name stored in GameContext, and stopped in OnDestroy.
    /// </summary>
    public AbsSkill extraSkill;
    /// <summary>
    /// Must carry the "up_01" and "down_01" animation clips, because Awake indexes both by name.
    /// </summary>
    public GameObject shieldGo;
    /// <summary>
    /// Overwritten on every Update by GetAimHit.
    /// </summary>
    private AbsShooterHit aimHit;
    /// <summary>
    /// The item aimed at on the last frame. It gets UnAimed when the target changes or aim is lost,
    /// and it may be null, in which case UnAimed is sent with a null item.
    /// </summary>
    private AbsItem oldAimItem;
    /// <summary>
    /// Cached Screen.dpi. It is 0 when the platform reports none, and OnDrag then divides by 200
    /// instead.
    /// </summary>
    private float dpi;
    private bool attacking = false;
    public bool canDrag = true;
    /// <summary>
    /// True only while ShieldC waits out player_shield_time. It gates damage reduction and blocks a
    /// second shield.
    /// </summary>
    private bool isShield = false;

    public override void Awake()
    {
        base.Awake();
        // Failures while creating or starting the extra skill are logged, and the rest of Awake
        // still runs.
        try
        {
            if (!string.IsNullOrEmpty(Singleton<GameContext>.Instance.player_skill_extra))
            {
                extraSkill = AbsSkill.CreateSkill(Singleton<GameContext>.Instance.player_skill_extra);
                if (extraSkill != null)
                {
                    // The user is set before Start so the skill has its owner when it starts.
                    extraSkill.user = this;
                    extraSkill.Start();
                }
            }
        }
        catch (Exception e) { Debug.LogException(e); }
        // Maximum hit points come from GameContext and current hit points from the "HP" value,
        // both before PlayerTag is built from characterInfo.
        characterInfo.hp = Singleton<GameContext>.Instance.player_hp;
        characterInfo.currentHp = Get<int>("HP");
        characterInfo.atk = 100;
        playerTag = new PlayerTag(this, characterInfo);
        playerTag.Enabled = true;
        SingletonScript<GameCommander>.Instance.FindCampCommander(camp).AddCombatant(this);
        // Publishes the ammo counts at spawn, so weapon must already be set by base.Awake.
        UpdateCart();

        // Submits show-false tasks for the item, ring, item number, change and background widgets.
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_01", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_02", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_03", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_bg_01", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_bg_02", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_bg_03", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_ring_01", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_ring_02", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_item_ring_03", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub01", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub02", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub03", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub01extra", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub02extra", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_itemnub03extra", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_change_01", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_bg01", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_bg02", false));

        // Registers the shield cooldown ticker. Shield() checks it with IsRunning and ShieldC
        // starts it with Trigger.
        messageTickers.AddTicker(MessageType.Shield, Singleton<GameContext>.Instance.player_shield_cold);

        // ClampForever holds the last frame of each clip, so the shield stays raised or lowered
        // after the clip ends. It starts lowered.
        shieldGo.animation["up_01"].wrapMode = WrapMode.ClampForever;
        shieldGo.animation["down_01"].wrapMode = WrapMode.ClampForever;
        shieldGo.animation.Play("down_01", PlayMode.StopAll);
        // The crouch button is disabled and the shield button enabled in its place.
        GameObjectPool.Instance.FindComponent<UISprite>("war_01_crouch_01").enabled = false;
        GameObjectPool.Instance.FindComponent<BoxCollider>("war_01_crouch_01").enabled = false;
        GameObjectPool.Instance.FindComponent<UISprite>("war_01_shield_01").enabled = true;
        GameObjectPool.Instance.FindComponent<BoxCollider>("war_01_shield_01").enabled = true;

        FuncData<float> data = new FuncData<float>();
        UISprite icon = GameObjectPool.Instance.FindComponent<UISprite>("war_01_shield_01");
        // Polled by FuncProgress as the icon's progress. At a cooldown percent of 1 or more the
        // icon is fully opaque, and below that it is dimmed to half alpha.
        data.func = () =>
        {
            float percent = messageTickers.CountDownPercent(MessageType.Shield);
            if (percent >= 1)
                icon.alpha = 1f;
            else
                icon.alpha = 0.5f;
            return percent;
        };
        GameObjectPool.Instance.FindComponent<FuncProgress>("war_01_shield_01").theData = data;
        dpi = Screen.dpi;
    }

    public override void Start()
    {
        base.Start();
        // The bodies list is reset to hold only the "carrier_body" child transform.
        bodies.Clear();
        bodies.Add(gameObject.transform.FindChild("carrier_body"));
        // The carrier is also added to the PlayerCampCommader found by the "_GameCommander" name,
        // in addition to the camp commander used in Awake.
        GameObjectPool.Instance.FindComponent<PlayerCampCommader>("_GameCommander").AddCombatant(this);
        blindage = AbsSingletonBlindageGroup<PlayerBlindageGroup>.Instance.defaultBlindage;

        // The carrier starts with the idle UI shown and the sniper and aim UIs hidden.
        Singleton<TaskManager>.Instance.Submit(new UIShowSniperUITask(false));
        Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
        Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));

		weapon.isRandomTrajectory = true;
    }

    #region 消息驱动的行为 与 接受消息的处理

    public override void Update()
    {
        base.Update();

        // The branches are exclusive, so at most one of the attack-start, attack-stop or shield
        // tasks is submitted per frame. F press starts the attack, F release stops it, and Space
        // release requests the shield.
        if (Input.GetKeyDown(KeyCode.F))
        {
            Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(true));
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            Singleton<TaskManager>.Instance.Submit(new PlayerAttackTask(false));
        }
        else if (Input.GetKeyUp(KeyCode.Space))
        {
            Singleton<TaskManager>.Instance.Submit(new PlayerShield());
        }

        // With an item under aim and no extraHit, the bool result of Aimed goes into
        // PlayerAimedTask. With an extraHit, AimedExtra is sent for the extra hit's item, but
        // oldAimItem still tracks the primary item. In either case a changed target first sends
        // UnAimed to the previous item.
        if (InputSoldierController.GetAimHit(out aimHit))
        {
            AbsItem item = aimHit.gameObject.GetComponent<AbsItem>();
            if (item != null)
            {
                if (aimHit.extraHit == null)
                {
                    Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(
                        SingletonScript<GameManager>.Instance.Handle<bool>(this, item, MessageType.Aimed)));

                    if (oldAimItem != item)
                    {
                        SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
                    }
                    oldAimItem = item;
                }
                else
                {
                    AbsItem extraItem = aimHit.extraHit.gameObject.GetComponent<AbsItem>();
                    Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(
                        SingletonScript<GameManager>.Instance.Handle<bool>(this, extraItem, MessageType.AimedExtra)));

                    if (oldAimItem != item)
                    {
                        SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
                    }
                    oldAimItem = item;
                }
            }
            else
            {
                Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(false));
                SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
                oldAimItem = null;
            }
        }
        else
        {
            Singleton<TaskManager>.Instance.Submit(new PlayerAimedTask(false));
            SingletonScript<GameManager>.Instance.Handle<bool>(this, oldAimItem, MessageType.UnAimed);
            oldAimItem = null;
        }
        // PlayerTag is updated after the aim state for this frame is settled.
        playerTag.Update();
    }

    void OnDestroy()
    {
        try
        {
            // The stored skill name is cleared, so a later Awake reading it creates no extra
            // skill. Any exception here is swallowed.
            Singleton<GameContext>.Instance.player_skill_extra = string.Empty;
            if (extraSkill != null)
            {
                extraSkill.Stop();
            }
        }
        catch (Exception) { }
    }

    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        // A hit flashes the attacked UI and starts a fixed 0.03 camera shake.
        switchMessage.Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (item, hit) =>
            {
                Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(item));
                SingletonScript<ShooterGameTricker>.Instance.shakeScale = 0.03f;
                SingletonScript<ShooterGameTricker>.Instance.startShake = true;
            }).Case<Vector3>(MessageType.Explode, (position) => {
                // Shake falls off with distance and has a floor of 0.2. At 0 units it is 1, at 5
                // units 1 - 5/20 = 0.75, and at 18 units 0.1 rises to 0.2. The attacked UI is
                // skipped when this carrier caused the explosion.
                SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1f - Vector3.Distance(position, selfTransform.position) / 20f, 0.2f);
                SingletonScript<ShooterGameTricker>.Instance.startShake = true;
                if (source != this)
                {
                    Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(null));
                }
            }).Case<AbsSkillItem>(MessageType.Explode, (skillItem) => {
                SingletonScript<ShooterGameTricker>.Instance.shakeScale = Mathf.Max(1f - Vector3.Distance(skillItem.gameObject.transform.position ,selfTransform.position) / 20f,0.2f);
                SingletonScript<ShooterGameTricker>.Instance.startShake = true;
                if (source != this)
                {
                    Singleton<TaskManager>.Instance.Submit(new UIPlayerAttackedTask(null));
                }
            }).Case<GrenadeSkill>(MessageType.Warning, (theSkill) => {
                // Grenade and RPG warnings each show their own warning widget for 3 seconds.
                Singleton<TaskManager>.Instance.Submit(new UIWarningTask("war_01_warning101",3f));
            }).Case<RpgSkill>(MessageType.Warning, (theSkill) =>
            {
                Singleton<TaskManager>.Instance.Submit(new UIWarningTask("war_01_warning102", 3f));
            });
        base.Handle<T>(source, switchMessage);
    }

    /// <summary>
    /// Returns Vector3.zero when nothing is aimed at, which callers cannot tell apart from aiming
    /// at the world origin.
    /// </summary>
    public override Vector3 GetAimPosition()
    {
        AbsShooterHit targetHit = null;
        if (InputSoldierController.GetAimHit(out targetHit))
        {
            return targetHit.point;
        }
        return Vector3.zero;
    }
    #endregion
    #region 行为：摄像机角度改变

    public virtual bool CanDrag
    {
        get { return canDrag; }
        set { canDrag = value; }
    }
    #endregion

    #region 行为:改变行为状态 战斗状态 

    public void OnDrag(GameObject go, Vector2 delta)
    {
        // Drag does nothing while the game is paused (timeScale 0) or when CanDrag is false.
        if (Time.timeScale > 0 && CanDrag)
        {
            float offsetX = 0;
            float offsetY = 0;
            // Components under one pixel in size act as a dead zone. Each component is scaled by
            // dpi * 1.5, or by 200 when dpi is 0. At dpi 320 the divisor is 480, so delta (48,
            // -24) gives yaw 0.1 and pitch 0.05, with y inverted.
            if (delta.x >= 1.0f)
            {
                offsetX = delta.x / (dpi > 0 ? dpi * 1.5f : 200.0f);
            }
            if (delta.y >= 1.0f)
            {
                offsetY = delta.y * -1 / (dpi > 0 ? dpi * 1.5f : 200.0f);
            }
            if (delta.x <= -1.0f)
            {
                offsetX = delta.x / (dpi > 0 ? dpi * 1.5f : 200.0f);
            }
            if (delta.y <= -1.0f)
            {
                offsetY = delta.y * -1 / (dpi > 0 ? dpi * 1.5f : 200.0f);
            }
            // Vertical drag becomes the x (pitch) rotation and horizontal drag becomes the y (yaw)
            // rotation.
            Rotate(new Vector3(offsetY, offsetX, 0), 1f);
        }
    }

    private void Rotate(Vector3 offset, float t)
    {
        SingletonScript<CameraAction>.Instance.Rotate(offset, t);
    }

    public override void ChangeState(CombatantStateType itemStateType, params object[] messages)
    {
        switch (itemStateType)
        {
            // An Attack request is dropped while dying or reloading. Otherwise the Attack state is
            // restarted even if it is already current.
            case CombatantStateType.Attack:
            if (CurrentEnum != CombatantStateType.Die && CurrentEnum != CombatantStateType.Reload)
            {
                RestartWithState(itemStateType, messages);
            }
            break;
            default:
            base.ChangeState(itemStateType, messages);
            break;
        }
    }

    public override IEnumerator AttackC()
    {
        Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(false));
        Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(true));
        // The field of view narrows to 40 and the rotater spins during the attack. The 0.3 second
        // wait comes before the first shot.
        SingletonScript<ShooterGameTricker>.Instance.strafeFov = 40f;
        rotater.start = true;
        SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_gatlin", false);

        yield return new WaitForSeconds(0.3f);
        while (Attacking)
        {
            if (weapon != null)
            {
                // The weapon's coroutine is stepped inline, so its yields pause this loop. The
                // yield of null keeps the loop from spinning within one frame when the weapon is
                // null or Use returns at once.
                IEnumerator weaponC = weapon.Use(this);
                while (weaponC.MoveNext())
                {
                    yield return weaponC.Current;
                }
            }
            yield return null;
        }
        SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_gatlin");
        rotater.start = false;
        // Once Attacking turns false, the input state drops back to Aim and the field of view
        // returns to 55.
        behaviorTree.input.CurrentEnum = CombatantStateType.Aim;
        SingletonScript<ShooterGameTricker>.Instance.strafeFov = 55f;
        Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
        Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
    }

    /// <summary>
    /// Run by OnTransition when leaving Attack. Clearing Attacking lets the AttackC loop exit, and
    /// the UI, sound, rotater and field of view are reset here as well.
    /// </summary>
    public IEnumerator AttackCTran()
    {
        Singleton<TaskManager>.Instance.Submit(new UIShowIdleUITask(true));
        Singleton<TaskManager>.Instance.Submit(new UIShowAimUITask(false));
        SingletonScript<ShooterSoundManager>.Instance.StopEffect("fx_gatlin");
        rotater.start = false;
        Attacking = false;
        SingletonScript<ShooterGameTricker>.Instance.strafeFov = 55f;
        yield return null;
    }

    public override IEnumerator ReloadC(IWeapon weapon)
    {
        WeaponInfo info = weapon.GetWeaponInfo();
        // A full magazine skips the reload entirely. Otherwise the reload UI shows for rld seconds
        // and the magazine is then refilled to cart.
        if (info.currentCart < info.cart)
        {
            float time = info.rld ;
            
            Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(true,time));
            yield return new WaitForSeconds(time);
            Singleton<TaskManager>.Instance.Submit(new UIPlayerReloadTask(false, 0f));
            info.currentCart = info.cart;
            GameObjectPool.Instance.FindComponent<UISprite>("war_01_ring_02").enabled = false;
            UpdateCart();
        }
    }

    public override void Recoil(IWeapon weapon)
    {
        // Each shot scales the crosshair, kicks the camera by 0.1 and republishes the ammo counts.
        Singleton<TaskManager>.Instance.Submit(new UICrossHairScaleTask());
        SingletonScript<CameraAction>.Instance.Recoil(0.1f);
        UpdateCart();
    }

    public override void Damage(IWeapon weapon)
    {
        AbsShooterHit targetHit = null;
        // Damage goes to whatever is under the aim at the moment of the shot. The shot count rises
        // even when nothing is hit.
        if (InputSoldierController.GetAimHit(out targetHit))
        {
            SingletonScript<GameManager>.Instance.Attack(targetHit.gameObject, this.gameObject, targetHit);
        }
        Singleton<GameContext>.Instance.og_shot_count++;
        UpdateCart();
    }

    private void UpdateCart()
    {
        // Ammo counts are published as GameContext values under "og_cart_current" and "og_cart".
        Singleton<GameContext>.Instance.SetKv("og_cart_current", weapon.GetWeaponInfo().currentCart);
        Singleton<GameContext>.Instance.SetKv("og_cart", weapon.GetWeaponInfo().cart);
    }

    public bool Attacking
    {
        set { attacking = value; }
        get { return attacking; }
    }
    #endregion

    public override IEnumerator OnTransition(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        switch (stateType)
        {
            // AttackCTran is an iterator method, so it never returns null. The null check always
            // passes and leaving Attack ends with yield break.
            case CombatantStateType.Attack:
                IEnumerator theEnumerator =  AttackCTran();
                if (theEnumerator != null)
                {
                    while (theEnumerator.MoveNext())
                    {
                        yield return theEnumerator.Current;
                    }
                    yield break;
                }
                break;
        }
        // Any other state yields one empty frame.
        yield return null;
    }

    public override void OnArrive(IBlindage blindage)
    {
        // The cast throws if the blindage is not an AbsBlindage. Its info is passed to the camera,
        // and the btn51 and btn52 widgets and their boxes are hidden.
        AbsBlindage realBlindage = (AbsBlindage)blindage;
        SingletonScript<CameraAction>.Instance.SetBlindageInfo(realBlindage.blindageInfo);
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn52box", false));
        Singleton<TaskManager>.Instance.Submit(new UIShowUIWidgetTask("war_01_btn51box", false));
        base.OnArrive(blindage);
    }

    /// <summary>
    /// 载具护盾
    /// </summary>
    public void Shield()
    {
        // A new shield starts only when the cooldown ticker is idle and no shield is active.
        if (!messageTickers.IsRunning(MessageType.Shield) && !isShield)
        {
            StartCoroutine(ShieldC());
        }
    }

    public IEnumerator ShieldC()
    {
        shieldGo.animation.Play("up_01", PlayMode.StopAll);
        // The cooldown starts when the shield goes up, so it runs during the shield time.
        messageTickers.Trigger(MessageType.Shield);
        isShield = true;
        yield return new WaitForSeconds(Singleton<GameContext>.Instance.player_shield_time);
        isShield = false;
        shieldGo.animation.Play("down_01", PlayMode.StopAll);
    }

    public override void OnValueDictChange<T>(string key, ref T value, T oldValue = default(T), AbsOperator valueOperator = null)
    {
        // Any CURRENT_HP change while shielded is scaled by (1 - player_shield_def). For old 100,
        // new 60 and def 0.75, the loss of 40 becomes 10, giving 90. The int cast truncates, so a
        // loss of 38 becomes 9. A rise in hit points is scaled the same way, so 50 to 70 becomes
        // 55.
        if ("CURRENT_HP".Equals(key) && isShield)
        {
            int newVal = Convert.ToInt32(value);
            int oldVal = Convert.ToInt32(oldValue);
            int hurVal = oldVal - newVal;

            hurVal = (int)((1f - Singleton<GameContext>.Instance.player_shield_def) * hurVal);
			
			// Converting back requires T to be a numeric type that Convert accepts.
			value = (T)Convert.ChangeType(oldVal - hurVal, typeof(T));
            base.OnValueDictChange(key, ref value, oldValue, valueOperator);
        }
        else
        {
            base.OnValueDictChange(key, ref value, oldValue, valueOperator);
        }
    }

    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        // The current state is written to GameContext on every tick before base.OnTick's yields
        // are forwarded.
        Singleton<GameContext>.Instance.playerState = stateType;
        IEnumerator theEnumerator = base.OnTick(stateType, input);
        while (theEnumerator.MoveNext())
        {
            yield return theEnumerator.Current;
        }
    }

    public override bool IsShowDamage()
    {
        // The base IsShowDamage is overridden to always return false.
        return false;
    }

    public virtual void OnComboTrigger() 
    {
        playerTag.combo.ComboTrigger();
    }
}
