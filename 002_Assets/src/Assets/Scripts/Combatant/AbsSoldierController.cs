/*
 * Drives a soldier's animation and combat state machine on top of the shared combatant controller.
 * Awake gathers the skeleton bones, makes sure a behaviour tree exists, creates a hidden RPG
 * weapon and picks the starting cover animation set. Each state coroutine (idle, stand, crouch,
 * change, attack, aim, reload, die) cross-fades the clip named in currentAnimInfo and waits on
 * clip lengths or fixed delays. When the soldier reaches cover, OnPreArrive copies one of the
 * static per-cover animation sets into leftInfo or rightInfo and makes it current. Hit messages
 * pick a flinch clip, and death picks a fall clip, by matching substrings of the clip that is
 * playing at that moment.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Tasks;
using Jalrinor.Excel;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Messages;
using Jalrinor.Cs.Messages;


/// <summary>
/// 士兵控制类，封装士兵的核心处理
/// </summary>
public abstract class AbsSoldierController : AbsCombatantController
{
    /// <summary>
    /// Prefix of skeleton bone names. Awake collects every child transform whose name starts with
    /// it into bodies.
    /// </summary>
    public const string BIP001 = "Bip001";

    #region 动作信息
    /// <summary>
    /// One cover posture's set of clip names plus its bone references. Instances are filled in the
    /// Inspector, and the static presets below supply only the clip names.
    /// </summary>
    [System.Serializable]
    public class AnimInfo
    {
        public string shootAnim;//射击动作
        public string showAnim;//显示动作
        public string hideAnim;//隐藏动作，准备的姿势
        public string showChangeAnim;//切换露头时，准备动作
        public string hideChangeAnim;//切换隐藏，露头动作之后，准备动作
        public string[] changeLegAnims;//切换，露头动作
        public string recoilAnim;//开火后坐力动作
        public string reloadAnim;//换弹夹动作
        public string throwAnim;//扔手雷动作
        public string rpgAnim;//扔火箭筒动作
        public Vector3 rotateOffset = Vector3.zero;//旋转偏移量，用于使战士摆正
        public Transform handTrans;//拿枪的根结点骨骼
        public Transform throwHandTrans;//投掷手的根结点骨骼
        public Transform cameraTrans;

        /// <summary>
        /// Copies only the clip names and rotateOffset, so the handTrans, throwHandTrans and
        /// cameraTrans already set on this instance stay put. That lets one hand-bone setup serve
        /// every cover type. The changeLegAnims array is shared by reference with the source, not
        /// duplicated.
        /// </summary>
        public void CopyAnim(AnimInfo animInfo)
        {
            this.shootAnim = animInfo.shootAnim;
            this.showAnim = animInfo.showAnim;
            this.hideAnim = animInfo.hideAnim;
            this.showChangeAnim = animInfo.showChangeAnim;
            this.hideChangeAnim = animInfo.hideChangeAnim;
            this.changeLegAnims = animInfo.changeLegAnims;
            this.recoilAnim = animInfo.recoilAnim;
            this.reloadAnim = animInfo.reloadAnim;
            this.throwAnim = animInfo.throwAnim;
            this.rpgAnim = animInfo.rpgAnim;
            this.rotateOffset = animInfo.rotateOffset;
        }

        /// <summary>
        /// Maps a cover's AnimType to the matching static preset. The AI variants are never chosen
        /// here.
        /// </summary>
        public void CopyAnim(AnimType animType,AbsSoldierController asc)
        {
            switch (animType)
            {
                case AnimType.Stand:
                    this.CopyAnim(AbsSoldierController.sStandAnimInfo);
                    break;
                case AnimType.Crouch:
                    this.CopyAnim(AbsSoldierController.sCrouchAnimInfo);
                    break;
                case AnimType.LeftCrouch:
                    this.CopyAnim(AbsSoldierController.sLeftCrouchAnimInfo);
                    break;
                case AnimType.RightCrouch:
                    this.CopyAnim(AbsSoldierController.sRightCrouchAnimInfo);
                    break;
                case AnimType.LeftStand:
                    this.CopyAnim(AbsSoldierController.sLeftStandAnimInfo);
                    break;
                case AnimType.RightStand:
                    this.CopyAnim(AbsSoldierController.sRightStandAnimInfo);
                    break;
            }
        }
    }

    /// <summary>
    /// Crouch is pinned to 0 and the rest follow in order. Cover data stores one of these values in
    /// blindageInfo.animType.
    /// </summary>
    public enum AnimType
    {
        Crouch = 0,
        Stand,
        LeftCrouch,
        RightCrouch,
        LeftStand,
        RightStand,
    }

    /// <summary>
    /// Set that every state coroutine reads its clip names from. Only SetAnimInfo assigns it, so
    /// the weapon is re-parented at the same time.
    /// </summary>
    public AnimInfo currentAnimInfo;

    /// <summary>
    /// Two slots for left-facing and right-facing cover. Each keeps its own bone references while
    /// OnPreArrive swaps its clip names.
    /// </summary>
    public AnimInfo leftInfo;
    public AnimInfo rightInfo;




    /// <summary>
    /// Picked at random by IdleC, and standAnims by StandC.
    /// </summary>
    public static string[] idleAnims = new string[] { "idle_01", "idle_02", "idle_03" };
    public static string[] standAnims = new string[] { "stand_left", "stand_right" };

    /// <summary>
    /// Presets shared by every soldier; CopyAnim reads from them. rotateOffset holds yaw degrees
    /// that line the soldier up with the cover.
    /// </summary>
    public static AnimInfo sCrouchAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",
        showAnim = "stand_shoot_left",
        hideAnim = "crouch_front",
        changeLegAnims = new string[] { "changeleg_right", "changeleg_right02", "changeleg_right03" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "crouch_change_left",
        recoilAnim = "stand_fire_left",
        reloadAnim = "crouch_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",
        rotateOffset = new Vector3(0, 90, 0),
    };
    public static AnimInfo sStandAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",
        showAnim = "stand_shoot_left",
        hideAnim = "crouch_front",
        changeLegAnims = new string[] { "crouch_front" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "stand_change_left",
        recoilAnim = "stand_fire_left",
        reloadAnim = "stand_reload_left",
        throwAnim = "stand_throw_right",
        rpgAnim = "stand_RPG_left",
        rotateOffset = new Vector3(0, 0, 0),
    };

    public static AnimInfo sLeftCrouchAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",
        showAnim = "crouch2stand_left",
        hideAnim = "crouch_front_left",
        changeLegAnims = new string[] { "changeleg_left", "changeleg_left02", "changeleg_left03" },
        showChangeAnim = "stand_shoot2change_right",
        hideChangeAnim = "crouch_change_left",
        recoilAnim = "stand_fire_left",
        reloadAnim = "crouch_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",
        rotateOffset = new Vector3(0, -90, 0),
    };

    public static AnimInfo sRightCrouchAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_right",
        showAnim = "crouch2stand_right",
        hideAnim = "crouch_front_right",
        changeLegAnims = new string[] { "changeleg_right", "changeleg_right02", "changeleg_right03" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "crouch_change_right",
        recoilAnim = "stand_fire_right",
        reloadAnim = "crouch_reload_right",
        throwAnim = "crouch_throw_left",
        rpgAnim = "stand_RPG_right",
        rotateOffset = new Vector3(0, 90, 0),
    };

    public static AnimInfo sLeftCrouchAnimInfoAI = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",
        showAnim = "crouch2stand_left",
        hideAnim = "crouch_right",
        changeLegAnims = new string[] { "changeleg_left", "changeleg_left02", "changeleg_left03" },
        showChangeAnim = "stand_shoot2change_right",
        hideChangeAnim = "crouch_change_left",
        recoilAnim = "stand_fire_left",
        reloadAnim = "crouch_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",
        rotateOffset = new Vector3(0, -90, 0),
    };

    public static AnimInfo sRightCrouchAnimInfoAI = new AnimInfo()
    {
        shootAnim = "stand_shoot_right",
        showAnim = "crouch2stand_right",
        hideAnim = "crouch_left",
        changeLegAnims = new string[] { "changeleg_right", "changeleg_right02", "changeleg_right03" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "crouch_change_right",
        recoilAnim = "stand_fire_right",
        reloadAnim = "crouch_reload_right",
        throwAnim = "crouch_throw_left",
        rpgAnim = "stand_RPG_right",
        rotateOffset = new Vector3(0, 90, 0),
    };



    public static AnimInfo sLeftStandAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_left",
        showAnim = "stand_shoot_left",
        hideAnim = "stand_left",
        changeLegAnims = new string[] { "stand_left" },
        showChangeAnim = "stand_shoot2change_left",
        hideChangeAnim = "stand_shoot2change_left",
        recoilAnim = "stand_fire_left",
        reloadAnim = "stand_reload_left",
        throwAnim = "crouch_throw_right",
        rpgAnim = "stand_RPG_left",
        rotateOffset = new Vector3(0, 0, 0),
    };

    public static AnimInfo sRightStandAnimInfo = new AnimInfo()
    {
        shootAnim = "stand_shoot_right",
        showAnim = "stand_shoot_right",
        hideAnim = "stand_right",
        changeLegAnims = new string[] { "stand_right" },
        showChangeAnim = "stand_shoot2change_right",
        hideChangeAnim = "stand_change_right",
        recoilAnim = "stand_fire_right",
        reloadAnim = "stand_reload_right",
        throwAnim = "stand_throw_left",
        rpgAnim = "stand_RPG_right",
        rotateOffset = new Vector3(0, 0, 0),
    };
    #endregion

    /// <summary>
    /// Built lazily by GetDieAnim and shared by all soldiers. It maps a currently playing clip name
    /// to a death-clip group from 0 to 5.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string, int> dieAnim;
    /// <summary>
    /// RPG weapon made in Awake and kept inactive, separate from the main weapon.
    /// </summary>
    public AbsWeapon rpg;

    protected AbsSoldierController() { }
    public virtual IEnumerator Attack() { yield break; }

    /// <summary>
    /// Order matters here: base.Awake runs first, then bone collection, then the behaviour tree
    /// check. InitAnimInfo comes last so SetAnimInfo can re-parent a weapon that is already
    /// assigned.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        // Cleared first so a repeated Awake does not add the bones twice.
        bodies.Clear();

        foreach (Transform t in GetComponentsInChildren<Transform>())
        {
            if (t.name.StartsWith(BIP001))
            {
                bodies.Add(t);
            }
        }

        if (behaviorTree == null)
        {
            behaviorTree = this.gameObject.AddComponent<SoldierBehaviorTree>();
        }

        rpg = Jalrinor.Res.ResManager.InstantiateComponent<AbsWeapon>("Prefabs/Skill/WP_RPG_01");
        // Deactivated with all its children so the RPG stays invisible until some other code
        // enables it.
        rpg.gameObject.SetActiveRecursively(false);

        this.InitAnimInfo();
    }

    /// <summary>
    /// The default posture is left crouch, stored in leftInfo and made current. Subclasses may
    /// override this to start in a different posture.
    /// </summary>
    public virtual void InitAnimInfo()
    {
        leftInfo.CopyAnim(AbsSoldierController.sLeftCrouchAnimInfo);
        rightInfo.CopyAnim(AbsSoldierController.sRightCrouchAnimInfo);

        this.SetAnimInfo(leftInfo);
    }

    /// <summary>
    /// Snaps the current weapon onto the new set's hand bone with zero local position and rotation,
    /// so the gun follows that hand's animation. With no weapon, only the clip set changes.
    /// </summary>
    public virtual void SetAnimInfo(AnimInfo animInfo)
    {
        currentAnimInfo = animInfo;
        if (weapon != null)
        {
            weapon.transform.parent = animInfo.handTrans;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
        }
    }

    #region 状态完成函数

    public override IEnumerator IdleC()
    {
        // Random.Range with float bounds is inclusive, so the upper bound is pulled just under the
        // length before truncating. For 3 clips the range is [0, 2.99], giving index 0, 1 or 2 and
        // never 3.
        string curAnim = idleAnims[(int)Random.Range(0, idleAnims.Length - 0.01f)];
        combatantAnimation.CrossFade(curAnim, 0.5f);
        yield return null;
    }

    public override IEnumerator StandC()
    {
        string curAnim = standAnims[(int)Random.Range(0, standAnims.Length - 0.01f)];
        combatantAnimation.CrossFade(curAnim, 0.5f);
        yield return null;
    }

    /// <summary>
    /// Steps the Hide coroutine by hand and passes on each value it yields. The caller therefore
    /// waits exactly as long as Hide itself would.
    /// </summary>
    public override IEnumerator CrouchC()
    {
        IEnumerator hide = Hide();
        while (hide.MoveNext())
        {
            yield return hide.Current;
        }
    }

    /// <summary>
    /// The clip played is always hideChangeAnim. Only the state entered afterwards depends on the
    /// previous state: Idle or Stand lead to Stand, and Crouch, Change or anything else lead to
    /// Crouch.
    /// </summary>
    public override IEnumerator ChangeC()
    {
        CombatantStateType toStateType = CombatantStateType.Crouch;
        string anim = currentAnimInfo.hideChangeAnim;
        switch (this.TempLastEnum)
        {
            case CombatantStateType.Change:
                break;
            case CombatantStateType.Idle:
            case CombatantStateType.Stand:
                toStateType = CombatantStateType.Stand;
                break;
            case CombatantStateType.Crouch:
                toStateType = CombatantStateType.Crouch;
                break;
        }
        
        combatantAnimation.CrossFade(anim);
        // Waits the clip's full length before switching state, so the next state's animation does
        // not cut the transition short.
        yield return new WaitForSeconds(combatantAnimation.animation[anim].length);
        this.ChangeState(toStateType);
    }

    public override IEnumerator AttackC()
    {
        // On entry from any other state, the shoot (raise) clip plays out once first. Back-to-back
        // attacks skip it and fire at once.
        if (LastEnum != CombatantStateType.Attack)
        {
            string shootAnim = currentAnimInfo.shootAnim;
            combatantAnimation.CrossFade(shootAnim);
            yield return new WaitForSeconds(combatantAnimation.GetAnim(shootAnim).length);
        }

        // Runs the subclass Attack hook to completion before firing. The base hook ends at once.
        yield return StartCoroutine(Attack());


        if (weapon != null)
        {
            weapon.Fire(this);

            AbsShooterHit hit = null;
            // The hit test is a ray from the muzzle transform along its forward axis, not from the
            // aim point. Only a raycast hit is reported to GameManager.Attack as target, attacker
            // and hit data.
            Ray ray = new Ray(weapon.firePosition.transform.position, weapon.firePosition.transform.forward);
            if (ShooterHitHelper.Raycast(ray, out hit))
            {
                GameManager.Instance.Attack(hit.gameObject, this.gameObject, hit);
            }
        }

        yield return null;
    }

    public override IEnumerator AimC()
    {
        // Picks a new aim point, then holds for one play of the shoot clip.
        RandomAimPosition();

        string shootAnim = currentAnimInfo.shootAnim;
        combatantAnimation.CrossFade(shootAnim);
        yield return new WaitForSeconds(combatantAnimation.GetAnim(shootAnim).length);
    }

    public override void Recoil(IWeapon weapon)
    {
        base.Recoil(weapon);
        // A fade time of zero switches to the recoil clip instantly so the kick lines up with the
        // shot.
        combatantAnimation.CrossFade(currentAnimInfo.recoilAnim, 0);
    }
    #endregion

    #region 生命周期函数

    public override IEnumerator Init()
    {
        yield return StartCoroutine(base.Init());
    }

    public override IEnumerator DieC(params object[] messageParams)
    {
        // Movement stops before the base death handling runs, so the navigation agent no longer
        // steers the body during the fall.
        running = false;
        navMeshAgent.enabled = false;
        yield return StartCoroutine(base.DieC());

        // A bullet hit, a grenade and an RPG all lead to the same GetDieAnim call. If the message
        // matches none of these types, no death clip is started here.
        ShooterMessageHelper.OnType(messageParams)
            .Case<AbsCombatantController, AbsShooterHit>((item, hit) => combatantAnimation.CrossFade(this.GetDieAnim()))
            .Case<GrenadeItem>((grenade) => combatantAnimation.CrossFade(this.GetDieAnim()))
            .Case<RpgItem>((rpg) => combatantAnimation.CrossFade(this.GetDieAnim()));
        // The recycle item is released first, then the coroutine holds 5 seconds while the death
        // clip plays.
        recycleItem.Release();
        yield return new WaitForSeconds(5f);
        yield return null;
    }

    /// <summary>
    /// Picks a death clip that matches the pose playing right now. For example, while
    /// crouch_reload_right plays, its group is 1 and the result is special_crouch2dead_right.
    /// </summary>
    public virtual string GetDieAnim()
    {
        string anim = "special_stand2dead_back";
        if (dieAnim == null)
        {
            dieAnim = new System.Collections.Generic.Dictionary<string, int>(){
            {"crouch_change_left",0},
            {"crouch_left",0},
            {"crouch_reload_left",0},
            {"crouch_shoot_left",0},
            {"crouch_throw_left",0},
            {"crouch_change_right",1},
            {"crouch_right",1},
            {"crouch_reload_right",1},
            {"crouch_shoot_right",1},
            {"crouch_throw_right",1},
            {"stand_change_left",2},
            {"stand_left",2},
            {"stand_reload_left",2},
            {"stand_RPG_left",2},
            {"stand_shoot_left",2},
            {"stand_throw_left",2},
            {"stand_change_right",3},
            {"stand_right",3},
            {"stand_reload_right",3},
            {"stand_RPG_right",3},
            {"stand_shoot_right",3},
            {"stand_throw_right",3},
            {"walk",4},
            {"run2crouch_left",5},
            {"stand_run_left",5},
            {"stand_run_right",5},
        };}
        // A null clip name or an unlisted clip keeps the default back-fall name.
        var cAnim = combatantAnimation.currentAnim;
        int animGroup = -1;
        if (cAnim != null && dieAnim.TryGetValue(cAnim, out animGroup))
        {
            switch (animGroup)
            {
                case 0://crouch_left
                    anim = "special_crouch2dead_left";
                    break;
                case 1://crouch_right
                    anim = "special_crouch2dead_right";
                    break;
                case 2://stand_left
                    anim = "special_stand2dead_left";
                    break;
                case 3://stand_right
                    anim = "special_stand2dead_right";
                    break;
                case 4://stand_front
                    anim = "special_stand2dead_front";
                    break;
                case 5://runleft
                    anim = "special_run2dead_01";
                    break;
            }
        }
        // Every group result contains left, right, front or run, so only the unmatched default
        // reaches this branch. A Random.value of 0.6 gives back02, and 0.1 gives back04.
        if (!anim.Contains("left") && !anim.Contains("right") && !anim.Contains("front") && !anim.Contains("run"))
        {
            float rate = Random.value;
            {
                if (rate > 0.75f)
                {
                    anim = "special_stand2dead_back";
                }
                else if (rate > 0.5f)
                {
                    anim = "special_stand2dead_back02";
                }
                else if (rate > 0.25f)
                {
                    anim = "special_stand2dead_back03";
                }
                else
                {
                    anim = "special_stand2dead_back04";
                }
            }
        }

        return anim;
    }
    #endregion

    #region 转移状态函数

    public override IEnumerator ShowC(IBlindage blindage)
    {
        combatantAnimation.CrossFade(currentAnimInfo.showAnim);
        yield return null;
    }

    public override IEnumerator HideC(IBlindage blindage)
    {
        combatantAnimation.CrossFade(currentAnimInfo.shootAnim);
        yield return new WaitForSeconds(0.3f);
        combatantAnimation.CrossFade(currentAnimInfo.hideAnim);
        yield return null;
    }

    /// <summary>
    /// Called when the soldier leaves cover; it plays the clip that goes from crouch into a run.
    /// </summary>
    public override void OnLeave(IBlindage blindage)
    {
        combatantAnimation.CrossFade("crouch2run_right");
    }

    public override void OnGoto(IBlindage blindage)
    {
        combatantAnimation.CrossFade("stand_run_left", 0.1f);
    }

    /// <summary>
    /// The cast means the cover passed in must be an AbsBlindage. Left cover types fill leftInfo,
    /// right types fill rightInfo, and plain Crouch or Stand also use the left slot. Each slot
    /// keeps its own hand bone this way.
    /// </summary>
    public override IEnumerator OnPreArrive(IBlindage blindage)
    {
        AbsBlindage absBlindage = (AbsBlindage)blindage;
        switch (absBlindage.blindageInfo.animType)
        {
            case AnimType.LeftCrouch:
            case AnimType.LeftStand:
                leftInfo.CopyAnim(absBlindage.blindageInfo.animType, this);
                SetAnimInfo(leftInfo);
                break;
            case AnimType.RightCrouch:
            case AnimType.RightStand:
                rightInfo.CopyAnim(absBlindage.blindageInfo.animType, this);
                SetAnimInfo(rightInfo);
                break;
            default:
                leftInfo.CopyAnim(absBlindage.blindageInfo.animType, this);
                SetAnimInfo(leftInfo);
                break;
        }
        // Uses the same near-length upper bound as IdleC, so a set with one change-leg clip always
        // picks index 0.
        combatantAnimation.CrossFade(currentAnimInfo.changeLegAnims[(int)Random.Range(0, currentAnimInfo.changeLegAnims.Length - 0.01f)]);
        // The wait is the global changeLegTime plus 0.2 seconds, then a 0.2-second blend into the
        // hide pose and a matching wait.
        yield return new WaitForSeconds(Jalrinor.Cs.SingletonScript<ShooterGameTricker>.Instance.changeLegTime + 0.2f);
        combatantAnimation.CrossFade(currentAnimInfo.hideAnim, 0.2f);
        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Arrival always ends in the Crouch state, whatever the cover's posture.
    /// </summary>
    public override void OnArrive(IBlindage blindage)
    {
        this.ChangeState(CombatantStateType.Crouch);
    }

    public override IEnumerator ReloadC(IWeapon weapon)
    {
        // The reload lasts the weapon's rld value in seconds, not the length of the reload clip.
        // Only after that wait does the magazine count refill to cart.
        WeaponInfo info = weapon.GetWeaponInfo();
        float reloadTime = info.rld;
        combatantAnimation.CrossFade(currentAnimInfo.reloadAnim);
        yield return new WaitForSeconds(reloadTime);
        combatantAnimation.CrossFade(currentAnimInfo.shootAnim);
        info.currentCart = info.cart;
    }
    #endregion

    #region 消息响应函数

    /// <summary>
    /// Adds a Hitted case before handing off to the base handler, so base cases still run after
    /// this one.
    /// </summary>
    public override void Handle<T>(IMessageHandler source, Jalrinor.Cs.SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        switchMessage.Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (item, hit) =>
        {
            // The crosshair hit feedback task is sent even when the soldier is already dead.
            TaskManager.Instance.Submit(new UICrossHairHittedTask());
            if (CurrentEnum != CombatantStateType.Die)
            {
                string anim = "hited_idle_left";
                // Shoot or fire clips get a shooting flinch and other clips an idle flinch. The
                // side is left only when the clip name contains left, and right otherwise. For
                // example, stand_fire_right gives hited_shoot_right.
                if (combatantAnimation.currentAnim.Contains("shoot") || combatantAnimation.currentAnim.Contains("fire"))
                {
                    if (combatantAnimation.currentAnim.Contains("left"))
                    {
                        anim = "hited_shoot_left";
                    }
                    else
                    {
                        anim = "hited_shoot_right";
                    }
                }
                else if (combatantAnimation.currentAnim.Contains("left"))
                {
                    anim = "hited_idle_left";
                }
                else
                {
                    anim = "hited_idle_right";
                }
                combatantAnimation.CrossFade(anim, 0.1f);
            }

            // The blood effect uses the hit point and the hit object's rotation, and plays whether
            // or not the soldier is alive.
            SingletonScript<EffectsManager>.Instance.Effect(hit.point, hit.gameObject.transform.rotation, EffectsManager.EffectType.FX_Bloodshot_01, 0.3f);
        });
        base.Handle<T>(source, switchMessage, messages);
    }

    #endregion
    #region AI

    /// <summary>
    /// 独有的方法
    /// 计算士兵到了目标掩体应有的旋转值
    /// </summary>
    /// <param name="targetBlindage">目标掩体类</param>
    /// <returns>旋转值</returns>
    public override Quaternion TargetRotation(AbsBlindage targetBlindage)
    {
        // Side covers turn the soldier 90 degrees of yaw from the cover's own rotation: -90 for
        // left and +90 for right. Front covers use the cover's rotation unchanged. For example, a
        // LeftCrouch cover at yaw 30 gives yaw -60.
        Quaternion rt = new Quaternion();
        switch (targetBlindage.blindageInfo.animType)
        {
            case AnimType.Crouch:
            case AnimType.Stand:
                rt = Quaternion.Euler(targetBlindage.transform.eulerAngles + new Vector3(0, 0, 0));
                break;
            case AnimType.LeftCrouch:
            case AnimType.LeftStand:
                rt = Quaternion.Euler(targetBlindage.transform.eulerAngles + new Vector3(0, -90, 0));
                break;
            case AnimType.RightCrouch:
            case AnimType.RightStand:
                rt = Quaternion.Euler(targetBlindage.transform.eulerAngles + new Vector3(0, 90, 0));
                break;
        }
        return rt;
    }


    #endregion
}
