/*
 * Abstract base for a combatant in a shooter scene. It registers computed stats in the value
 * dictionary: attack with a critical roll and random spread, scaled HP, and power. When current HP
 * changes it spawns a floating damage label, counts headshot and kill statistics, and switches the
 * unit to the Die state. The behavior tree calls OnTick with a state, and OnTick picks the
 * matching coroutine (mostly supplied by subclasses), raises onItemEvent and drains it. The fields
 * blindage and running are shared by GotoC, DieC and OnBlindageEvent, which move the unit between
 * cover objects with a NavMeshAgent and keep its cover subscription in step.
 */
using System.Collections;
using System.Collections.Generic;
using static GameObjectRecycle;
using Google.ProtocolBuffers.Collections;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Res;
using Jalrinor.Shooter.Animations;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;

///
/// 物体控制器
///
public abstract class AbsCombatantController : AbsItemController<CombatantStateType>, IShirker, ICombatant, ISkillUser, IWeaponHolder
{
    /// <summary>
    /// hit.tag 可能属性
    /// Head 头部
    /// Body 身体
    /// Legs 脚
    /// </summary>
    public const string HIT_TAG_HEAD = "Head";
    public const string HIT_TAG_BODY = "Body";
    public const string HIT_TAG_LEGS = "Legs";

    /// <summary>
    /// 角色信息.
    /// </summary>
    public Jalrinor.Excel.CharacterInfo characterInfo;

    /// <summary>
    /// 角色能使用的所有武器
    /// </summary>
    public List<AbsWeapon> weapons = new List<AbsWeapon>();

    /// <summary>
    /// 当前使用的武器.
    /// </summary>
    public AbsWeapon weapon;

    /// <summary>
    /// 当前站在的掩体.
    /// </summary>
    public AbsBlindage blindage;

    /// <summary>
    /// 当前技能.
    /// </summary>
    public List<AbsSkill> skills = new List<AbsSkill>();

    /// <summary>
    /// Taken from the same GameObject in Awake. GotoC enables it before setting a destination.
    /// </summary>
    [HideInInspector]
    public NavMeshAgent navMeshAgent;

    [HideInInspector]
    public CombatantAnimation combatantAnimation;

    [HideInInspector]
    public GoRecycleItem recycleItem;

    /// <summary>
    /// Written by every evaluation of the ATK getter and read back by IS_CRI, so IS_CRI reports the
    /// most recent attack roll, not a particular hit.
    /// </summary>
    [HideInInspector]
    public bool isCri;

    /// <summary>
    /// Set to true when GotoC starts and false when it ends. Both waiting loops in GotoC stop as
    /// soon as it turns false.
    /// </summary>
    protected bool running = false;

    /// <summary>
    /// Filled by RandomAimPosition from the target's body. GetAimPosition falls back to
    /// Vector3.zero while it is null.
    /// </summary>
    public Transform aimTrans;

    public override void Awake()
    {
        base.Awake();
        // Cached here because GotoC and the damage label code read selfTransform instead of
        // calling transform.
        selfTransform = transform;
        combatantAnimation = GetComponent<CombatantAnimation>();
        navMeshAgent = GetComponent<NavMeshAgent>();

        // Both scales start at 1, so ATK and HP return the raw weapon and character values until
        // something changes them. SCALE_HP must stay non-zero because the HP setter divides by it.
        Set("SCALE_ATK", 1.0f);
        Set("SCALE_HP", 1.0f);

        // Every read of ATK rolls again, so two reads in a row can differ. It needs a non-null
        // weapon. Example: dmg 100 and dmg_range 0.1 give a value between 90 and 110; with
        // SCALE_ATK 1 and a crit, 105 becomes 210, and the cast to int drops any fraction.
        valueDict.Register<int>("ATK", delegate
        {
            float atkScale = 1;
            // cri is a percentage, so cri 25 gives roughly a one in four chance of doubling the
            // attack.
            if (Random.value <= weapon.weaponInfo.cri / 100f)
            {
                isCri = true;
                atkScale = 2;
            }
            else
            {
                isCri = false;
                atkScale = 1;
            }

            // 武器攻击力随机上下浮动.
            float atk = Random.Range(weapon.weaponInfo.dmg * (1 - weapon.weaponInfo.dmg_range), weapon.weaponInfo.dmg * (1 + weapon.weaponInfo.dmg_range)) * Get<float>("SCALE_ATK") * atkScale;
            return (int) atk;
        });
        valueDict.Register("IS_CRI", delegate
        {
            return isCri;
        });

        // 生命值.
        valueDict.Register("CURRENT_HP", delegate
        {
            return characterInfo.currentHp;
        }, delegate(int value)
        {
            characterInfo.currentHp = value;
        });
        // The getter scales the stored maximum and the setter divides it back out. With hp 200 and
        // SCALE_HP 1.5 the getter returns 300, and writing 300 stores 200 again, apart from
        // integer truncation.
        valueDict.Register("HP", delegate
        {
            return (int)(characterInfo.hp * Get<float>("SCALE_HP"));
        }, delegate(int value)
        {
            characterInfo.hp = (int)(value / Get<float>("SCALE_HP"));
        });

        // 目标战斗力.
        valueDict.Register("TARGET_POWER", delegate
        {
            // Needs a non-null Target, because the value is read from the target's own POWER
            // entry.
            return Target.Get<int>("POWER");
        });
        valueDict.Register("POWER", delegate
        {
            return characterInfo.power;
        });
    }

    public virtual void Update()
    {
        // Ticking is skipped while messageTickers is null.
        if (messageTickers != null)
        {
            messageTickers.Update();
        }
    }

    public virtual void OnDestroy()
    {
        // Each skill is told about the destruction. The list itself is not cleared.
        for (int i = 0; i < skills.Count; i++)
        {
            skills[i].OnDestroy();
        }
    }

    public virtual void AddSkill(AbsSkill skill)
    {
        // Null and duplicate skills are ignored. The user is set before Start so a passive skill
        // already knows its owner when it starts. Other skill kinds are only stored here.
        if (!skills.Contains(skill) && skill != null)
        {
            skill.user = this;
            if (skill is AbsPassiveSkill)
            {
                skill.Start();
            }
            skills.Add(skill);
        }
    }

    public virtual void RemoveSkill(AbsSkill skill)
    {
        // Removal neither stops nor destroys the skill. Skills are only stopped in Restart.
        if (skills.Contains(skill) && skill != null)
        {
            skills.Remove(skill);
        }
    }

    /// <summary>
    /// Returns the first skill whose type is T or derives from T, in list order. Returns null when
    /// there is none.
    /// </summary>
    public virtual T FindSkill<T>() where T : AbsSkill
    {
        for (int i = 0; i < skills.Count; i++)
        {
            AbsSkill skill = skills[i];
            if (skill is T)
            {
                return skill as T;
            }
        }
        return default(T);
    }

    public virtual AbsSkill GetSkill(int index)
    {
        // Returns null when the list is empty or the index is past its end.
        if (skills != null && skills.Count > 0 && skills.Count > index)
        {
            return skills[index];
        }
        return null;
    }

    public virtual AbsSkill RandomSkill()
    {
        // The integer Random.Range excludes its upper bound, so the pick is 0 to Count-1. With no
        // skills, Range(0,0) returns 0 and GetSkill returns null.
        return GetSkill(Random.Range(0, skills.Count));
    }

    /// <summary>
    /// Matches by exact runtime type rather than by instance, so another object of the same skill
    /// class finds the same index. Subclasses do not match. The argument must be non-null.
    /// </summary>
    public virtual int GetSkillIndex(AbsSkill skill)
    {
        for (int i = 0; i < skills.Count; i++)
        {
            AbsSkill skillItem = skills[i];
            if (skillItem.GetType() == skill.GetType())
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Only slots 0 to 2 have countdown tickers. A slot is usable once its countdown percent
    /// reaches 1, and any other index is never available.
    /// </summary>
    public virtual bool IsSkillAvailable(int index)
    {
        switch (index)
        {
            case 0:
                return messageTickers.CountDownPercent(MessageType.UseSkill1) >= 1;
            case 1:
                return messageTickers.CountDownPercent(MessageType.UseSkill2) >= 1;
            case 2:
                return messageTickers.CountDownPercent(MessageType.UseSkill3) >= 1;
        }
        return false;
    }

    /// <summary>
    /// Heal, grenade and RPG skills map to their own message types. Any other skill falls through
    /// to UseSkillPassive.
    /// </summary>
    public virtual MessageType GetSkillType(int index)
    {
        AbsSkill skill = GetSkill(index);
        return ShooterMessageHelper.OnType<MessageType>(skill)
            .Case<HealSkill>(theSkill => MessageType.UseHeal)
            .Case<GrenadeSkill>(theSkill => MessageType.UseGrenade)
            .Case<RpgSkill>(theSkill => MessageType.UseRpg)
            .Default(() => MessageType.UseSkillPassive)
            .result;
    }

    /// <summary>
    /// CanKill answers true when the incoming damage is at least the current HP; for example, 30 HP
    /// against 30 damage gives true. It answers false when characterInfo is null. IsShow always
    /// answers true. The message then passes on to the base handler.
    /// </summary>
    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        switchMessage.Case<AbsCombatantController, AbsShooterHit>(MessageType.Damaged, 
            delegate(AbsCombatantController item, AbsShooterHit hit)
        {
        }).Case<int, bool>(MessageType.CanKill, delegate(int damage)
        {
            if (characterInfo != null 
            && characterInfo.currentHp <= damage)
            {
                return true;
            }
            return false;
        }).Case<bool>(MessageType.IsShow, delegate
        {
            return true;
        });
        base.Handle(source, switchMessage, messages);
    }

    public override T GetWithParams<T>(string key, params object[] objects)
    {
        // Starts from a fresh ATK roll, including crit and spread, then applies a hit-location
        // multiplier. A roll of 100 becomes 150 on the head, stays 100 on the body and becomes 50
        // on the legs. When no hit is among the objects, the roll is returned unchanged.
        if ("ATK".Equals(key))
        {
            int atk = Get<int>(key);
            ShooterMessageHelper.OnType(objects).Case<AbsShooterHit>(
                delegate(AbsShooterHit hit)
                {
                    if (hit is ShooterSkinnedMeshHit)
                    {
                        var skinnedHit = (ShooterSkinnedMeshHit) hit;
                        switch (skinnedHit.hitTag)
                        {
                            case HIT_TAG_HEAD:
                                atk = (int)(atk * 1.5f);
                                break;
                            case HIT_TAG_BODY:
                                break;
                            case HIT_TAG_LEGS:
                                atk = (int)(atk * 0.5f);
                                break;
                        }
                    }
                    else
                    {
                        // Models without hit tags are matched by bone name instead. Only the head
                        // gets a multiplier here, so there is no leg reduction for these models.
                        switch (hit.gameObject.name)
                        {
                            // 旧资源的头部.
                            case "Bip001 Head":
                                atk = (int)(atk * 1.5f);
                                break;
                            // 旧资源的身体.
                            case "Bip001 Spine1":
                                break;
                        }
                    }
                }
            );
            // Convert.ChangeType turns the int into the requested type, so T must be a type an int
            // converts to.
            return (T)System.Convert.ChangeType(atk, typeof(T));
        }
        return base.GetWithParams<T>(key, objects);
    }

    /// <summary>
    /// 是否显示伤害值.
    /// </summary>
    public virtual bool IsShowDamage()
    {
        return true;
    }

    public override void OnValueDictChange<T>(string key, ref T value, T oldValue = default(T), AbsOperator valueOperator = null)
    {
        // Each HP change creates a new label from the pooled damage template. The label is
        // positioned, tweened in two 0.3 second phases and destroyed after 0.6 seconds. A drop to
        // zero or below also records kill statistics and starts the Die state.
        if ("CURRENT_HP".Equals(key))
        {
            var damage = ResManager.InstantiateComponent<UILabel>(GameObjectPool.Instance.Find("damage"));
            UIAnchor anchor = damage.GetComponent<UIAnchor>();
            TweenAnchor tweenAnchor = damage.GetComponent<TweenAnchor>();
            int realValue = System.Convert.ToInt32(value);
            int oldValueInt = System.Convert.ToInt32(oldValue);
            // Old minus new, so damage shows as a positive number: 100 down to 70 shows 30. A heal
            // shows a negative number.
            int delta = oldValueInt - realValue;
            var isHead = false;
            // The default position is one unit above the combatant. It is replaced by the hit
            // point when the change carries a hit and a crit flag.
            var worldPoint = selfTransform.position + new Vector3(0, 1f, 0);
            // valueOperator must be non-null here and at the death handling below. The lambda's
            // isCri parameter is the flag passed with this change, not the field.
            ShooterMessageHelper.OnType(valueOperator.messages).Case<AbsShooterHit, bool>(delegate(AbsShooterHit hit, bool isCri)
            {
                // Returning here skips the whole block, including headshot counting and colouring,
                // so isHead stays false and the label keeps its template colour.
                if (!IsShowDamage())
                {
                    return;
                }
                worldPoint = hit.point;
                if (hit is ShooterSkinnedMeshHit)
                {
                    var skinnedHit = (ShooterSkinnedMeshHit)hit;
                    switch (skinnedHit.hitTag)
                    {
                        case HIT_TAG_HEAD:
                            isHead = true;
                            // The headshot counter and the banner fire only when the damage dealt
                            // is at least the HP read here and that HP is still above zero.
                            int currentHp = Get<int>("CURRENT_HP");
                            if (delta >= currentHp && currentHp > 0)
                            {
                                Cs.Singleton<GameContext>.Instance.og_head_shot++;
                                UISprite headShot = GameObjectPool.Instance.FindComponent<UISprite>("combo_01_headshot");
                                headShot.enabled = true;
                                // Hides the banner after 2 seconds. The null check covers the
                                // sprite being destroyed in the meantime.
                                SingletonScript<Handler>.Instance.HandleDelay((message) => {
                                    if (headShot != null) {
                                        headShot.enabled = false;
                                    }
                                }, 2f);
                            }
                            break;
                        case HIT_TAG_BODY:
                            break;
                        case HIT_TAG_LEGS:
                            break;
                    }
                }
                else
                {
                    switch (hit.gameObject.name)
                    {
                        // 旧资源的头部.
                        case "Bip001 Head":
                            isHead = true;
                            int currentHp = Get<int>("CURRENT_HP");
                            if (delta >= currentHp && currentHp > 0)
                            {
                                Cs.Singleton<GameContext>.Instance.og_head_shot++;
                                UISprite headShot = GameObjectPool.Instance.FindComponent<UISprite>("combo_01_headshot");
                                headShot.enabled = true;
                                SingletonScript<Handler>.Instance.HandleDelay((message) => {
                                    if (headShot != null) {
                                        headShot.enabled = false;
                                    }
                                }, 2f);
                            }
                            break;
                        // 旧资源的身体.
                        case "Bip001 Spine1":
                            break;
                        case HIT_TAG_LEGS:
                            break;
                    }
                }
                // A crit wins over a headshot: red first, then yellow, then white.
                if (isCri)
                {
                    damage.color = Color.red;
                }
                else if (isHead)
                {
                    damage.color = Color.yellow;
                }
                else
                {
                    damage.color = Color.white;
                }
            });
            damage.text = delta.ToString();
            // Converts the world point to a screen position normalised by screen size; x = 480 on
            // a 960 pixel wide screen gives an offset of 0.5.
            Vector3 pos = Camera.mainCamera.WorldToScreenPoint(worldPoint);
            anchor.relativeOffset.x = pos.x / Screen.width;
            anchor.relativeOffset.y = pos.y / Screen.height;

            // The first phase drifts the label up by about 0.05 of the screen height, give or take
            // 0.01, and sideways by up to 0.02, over 0.3 seconds.
            tweenAnchor.duration = 0.3f;
            float fromX = anchor.relativeOffset.x;
            float fromY = anchor.relativeOffset.y;
            float offsetX = Random.Range(-0.02f, 0.02f);
            float offsetY = 0.05f + Random.Range(-0.01f, 0.01f);
            tweenAnchor.from.x = fromX;
            tweenAnchor.from.y = fromY;
            tweenAnchor.to.x = fromX + offsetX;
            tweenAnchor.to.y = fromY + offsetY;
            // When damage is hidden, the label and its tweens are never enabled, but the label is
            // still created and destroyed.
            if (IsShowDamage())
            {
                TweenStretchRelative tweenSr = damage.GetComponent<TweenStretchRelative>();
                tweenSr.duration = 0.3f;
                // Scales from a random size between 0.8 and 1.2 up to one between 1.6 and 2. The y
                // value copies x, so the label grows uniformly.
                tweenSr.from.x = Random.Range(0.8f, 1.2f);
                tweenSr.from.y = tweenSr.from.x;
                tweenSr.to.x = Random.Range(1.6f, 2f);
                tweenSr.to.y = tweenSr.to.x;
                tweenSr.ResetToBeginning();
                tweenSr.enabled = true;
                damage.enabled = true;
                damage.GetComponent<TweenAnchor>().enabled = true;
            }
            // CHP <= 0 死亡.
            if(realValue <= 0) {
                if(isHead) {
                    SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_headshot", false);
                }
                // Kill counters are skipped for these two controller types. For the others, the
                // counter is chosen by whichever source object is found among the change's
                // messages.
                if(!(this is InputSoldierController) && !(this is InputCarrierController)) {
                    ShooterMessageHelper.OnType(valueOperator.messages)
                    .Case<OilDrumController>(delegate(OilDrumController oilDrum)
                        {
                            Cs.Singleton<GameContext>.Instance.og_oildrum_killed++;
                        })
                    .Case<GrenadeSkill>(delegate(GrenadeSkill grenade)
                        {
                            Cs.Singleton<GameContext>.Instance.og_grenade_killed++;  
                            Cs.Singleton<GameContext>.Instance.st_grenade_kill++;
                        })
                    .Case<BomberSkill>(delegate(BomberSkill bomber)
                        {
                            Cs.Singleton<GameContext>.Instance.og_bomber_killed++;
                            Cs.Singleton<GameContext>.Instance.st_bomber_kill++;
                        });
                }
                // RestartWithState does nothing once Die is already last, current or next, so
                // further lethal hits do not restart dying.
                RestartWithState(CombatantStateType.Die, valueOperator.messages);
            }

            if (IsShowDamage())
            {
                // The second phase starts after 0.3 seconds. It moves the label sideways by the
                // same offset again, drops it back to its starting height and fades it out over
                // 0.3 seconds.
                SingletonScript<Handler>.Instance.HandleDelay((message) => {
                    if (damage != null) {
                        tweenAnchor.enabled = false;
                        
                        tweenAnchor.from.x = fromX + offsetX;
                        tweenAnchor.from.y = fromY + offsetY;
                        tweenAnchor.to.x = fromX + offsetX + offsetX;
                        tweenAnchor.to.y = fromY;
                        tweenAnchor.ResetToBeginning();
                        tweenAnchor.enabled = true;

                        TweenAlpha tweenAlpha = damage.GetComponent<TweenAlpha>();
                        tweenAlpha.duration = 0.3f;
                        tweenAlpha.ResetToBeginning();
                        tweenAlpha.enabled = true;
                    }
                }, 0.3f);
            }

            // Destroys the label after 0.6 seconds, which matches the end of the two 0.3 second
            // phases.
            SingletonScript<Handler>.Instance.HandleDelay((message) => {
                if(damage != null) {
                    GameObject.Destroy(damage.gameObject);
                }
            }, 0.6f);
        }
    }

    /// <summary>
    /// 出生.
    /// </summary>
    public virtual IEnumerator Init()
    {
        yield return null;
    }

    /// <summary>
    /// 死亡时做出反应.
    /// </summary>
    /// <param name="messageParams">Message parameters.</param>
    public virtual IEnumerator DieC(params object[] messageParams)
    {
        // Leaving cover on death: unsubscribe first so the cover's events no longer reach this
        // unit, then notify the cover and clear the reference.
        if (blindage != null)
        {
            blindage.onItemEvent -= OnBlindageEvent;
            blindage.OnLeave(this);
            blindage = null;
        }
        // 物品掉落
        Drop();
        yield return null;
    }

    /// <summary>
    /// 物品掉落.
    /// </summary>
    public virtual void Drop()
    {
        // The mission decides the drop. A null or empty id means nothing is shown. Otherwise the
        // item icon and the name label are shown for 0.8 seconds; this method does not set the
        // label's text.
        string itemId = SingletonScript<GameManager>.Instance.playingSceneParam.missionInfo.Drop();
        if (!string.IsNullOrEmpty(itemId))
        {
            UISprite sprite = GameObjectPool.Instance.FindComponent<UISprite>("drop_item");
            UILabel itemName = GameObjectPool.Instance.FindComponent<UILabel>("drop_item_txt");
            NGUIRes.SetIcon(sprite, ShooterData.Instance.GetItemInfo(itemId).icon, true);
            sprite.enabled = true;
            itemName.enabled = true;
            SingletonScript<Handler>.Instance.HandleDelay((message) => {
                if (sprite != null) {
                    sprite.enabled = false;
                }
                if (itemName != null) {
                    itemName.enabled = false;
                }
            }, 0.8f);
        }
    }

    /// <summary>
    /// 消失时做出反应.
    /// </summary>
    public virtual IEnumerator DisappearC(params object[] messageParams)
    {
        // Records which event ended the unit, then returns the object to its pool. recycleItem
        // must be assigned before either Disappear state runs.
        Cs.Singleton<GameContext>.Instance.SetKv<string>("tmp_event_trigger", "Disappear");
        recycleItem.Release();
        yield return null;
    }

    public virtual IEnumerator DisappearFailedC(params object[] messageParams)
    {
        Cs.Singleton<GameContext>.Instance.SetKv<string>("tmp_event_trigger", "Disappear_failed");
        recycleItem.Release();
        yield return null;
    }

    public IWeapon CurrentWeapon()
    {
        return weapon;
    }

    public virtual void ChangeWeapon(IWeapon weapon)
    {
        this.weapon = weapon as AbsWeapon;
    }

    public virtual void AddWeapon(IWeapon weapon)
    {
        weapons.Add(weapon as AbsWeapon);
    }

    /// <summary>
    /// The setter casts, so only an AbsBlindage or null can be assigned; any other IBlindage
    /// throws.
    /// </summary>
    public IBlindage CurrentBlindage
    {
        get
        {
            return blindage;
        }
        set
        {
            blindage = (AbsBlindage)value;
        }
    }

    /// <summary>
    /// 完全显示.
    /// </summary>
    public virtual IEnumerator Show()
    {
        // Steps ShowC by hand and passes on each yielded value, so the subclass coroutine runs
        // inside this one without a separate StartCoroutine.
        IEnumerator showEnum = ShowC(CurrentBlindage);
        while (showEnum.MoveNext())
        {
            yield return showEnum.Current;
        }
    }

    /// <summary>
    /// 完全隐藏.
    /// </summary>
    public virtual IEnumerator Hide()
    {
        IEnumerator hideEnum = HideC(CurrentBlindage);
        while (hideEnum.MoveNext())
        {
            yield return hideEnum.Current;
        }
    }

    /// <summary>
    /// 向左隐藏.
    /// </summary>
    public virtual IEnumerator GotoLeft()
    {
        // Moves to the previous neighbouring cover. It does nothing without current cover, and
        // GotoC ignores a missing or unavailable neighbour.
        if (blindage != null)
        {
            IEnumerator gotoEnum = GotoC(blindage.LastBlindage);
            while (gotoEnum.MoveNext())
            {
                yield return gotoEnum.Current;
            }
        }
    }

    /// <summary>
    /// 向右隐藏.
    /// </summary>
    public virtual IEnumerator GotoRight()
    {
        if (blindage != null)
        {
            IEnumerator gotoEnum = GotoC(blindage.NextBlindage);
            while (gotoEnum.MoveNext())
            {
                yield return gotoEnum.Current;
            }
        }
    }

    /// <summary>
    /// Order of steps: leave the old cover (unsubscribe and notify both sides), pre-arrive at the
    /// new cover, subscribe to it, walk there, call OnArrive on the cover, run the optional
    /// subclass coroutine, turn to face the cover's rotation, then call OnGoto and OnArrive. A null
    /// or unavailable target only toggles running.
    /// </summary>
    public virtual IEnumerator GotoC(IBlindage targetBlindage)
    {
        running = true;
        if (targetBlindage != null && targetBlindage.IsAvailable)
        {
            if (blindage != null)
            {
                blindage.onItemEvent -= OnBlindageEvent;
                blindage.OnLeave(this);
                OnLeave(blindage);
            }
            targetBlindage.OnPreArrive(this);
            AbsBlindage target = (AbsBlindage)targetBlindage;
            target.onItemEvent += OnBlindageEvent;
            blindage = target;
            
            navMeshAgent.enabled = true;
            navMeshAgent.SetDestination(target.shirkerPosition.position);

            // Waits 0.2 seconds after SetDestination before polling. The loop below treats an
            // infinite remaining distance or an incomplete path as not yet arrived.
            yield return new WaitForSeconds(0.2f);

            // Walking also stops early when running is cleared, the state is no longer Goto, the
            // cover is cleared (for example when it dies) or the transform is gone. The arrival
            // calls below still run after an early stop.
            while(running && IsGoto(CurrentEnum) && blindage != null && selfTransform != null 
            && (navMeshAgent.remainingDistance == Mathf.Infinity || navMeshAgent.pathStatus != NavMeshPathStatus.PathComplete || navMeshAgent.remainingDistance > 0.1f)) {
                yield return null;
            }
            targetBlindage.OnArrive(this);
            var init = OnPreArrive(targetBlindage);
            if(init != null) {
                yield return StartCoroutine(init);
            }
            Quaternion targetRotation = TargetRotation(target);
            while(running && IsGoto(CurrentEnum) && selfTransform != null && blindage != null 
            && Quaternion.Angle(selfTransform.rotation, targetRotation) > 5) {
                // Each frame moves deltaTime divided by changeLegRotateTime of the remaining
                // angle. With a time of 0.5 at 60 frames per second, that is about 3 percent per
                // frame, until the angle is within 5 degrees.
                selfTransform.rotation = Quaternion.Lerp(
                        selfTransform.rotation, 
                        targetRotation, 
                        Time.deltaTime / SingletonScript<ShooterGameTricker>.Instance.changeLegRotateTime);
                yield return null;
            }
            targetBlindage.OnGoto(this);
            OnGoto(targetBlindage);
            OnArrive(targetBlindage);
        }
        running = false;
        yield break;
    }

    public virtual Quaternion TargetRotation(AbsBlindage targetBlindage)
    {
        return targetBlindage == null ? new Quaternion() : targetBlindage.transform.rotation;
    }

    /// <summary>
    /// Subscribed in GotoC. When the current cover reports Die, the reference is cleared, which
    /// also ends GotoC's waiting loops. Other states and other covers are ignored.
    /// </summary>
    public virtual void OnBlindageEvent(AbsItemController<BlindageStateType> blindageItem, BlindageStateType stateType)
    {
        switch (stateType)
        {
            case BlindageStateType.Die:
                if (blindage == blindageItem)
                {
                    blindage = null;
                }
                break;
        }
    }

    public abstract IEnumerator IdleC();

    public abstract IEnumerator StandC();

    public abstract IEnumerator CrouchC();

    public abstract IEnumerator ChangeC();

    public abstract IEnumerator ReloadC(IWeapon weapon);

    public abstract IEnumerator ShowC(IBlindage blindage);

    public abstract IEnumerator HideC(IBlindage blindage);

    public abstract void OnLeave(IBlindage blindage);

    public abstract void OnGoto(IBlindage blindage);

    public abstract IEnumerator OnPreArrive(IBlindage blindage);

    public abstract void OnArrive(IBlindage blindage);

    /// <summary>
    /// Reload and Goto need a first message of the right type; without it no coroutine is chosen,
    /// onItemEvent is not raised, and the tick yields once. UseSkill casts its first message with
    /// no such check. onItemEvent is raised before the chosen coroutine starts.
    /// </summary>
    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        IEnumerator chosedEnum = null;
        switch (stateType)
        {
            case CombatantStateType.Attack:
                chosedEnum = AttackC();
                break;
            case CombatantStateType.Aim:
                chosedEnum = AimC();
                break;
            case CombatantStateType.Crouch:
                chosedEnum = CrouchC();
                break;
            case CombatantStateType.Stand:
                chosedEnum = StandC();
                break;
            case CombatantStateType.Change:
                chosedEnum = ChangeC();
                break;
            case CombatantStateType.Reload:
                if (input.messages != null && input.messages.Length >= 1 && input.messages[0] is IWeapon)
                {
                    chosedEnum = ReloadC((IWeapon)input.messages[0]);
                }
                break;
            case CombatantStateType.Goto:
                if (input.messages != null && input.messages.Length >= 1 && input.messages[0] is AbsBlindage)
                {
                    chosedEnum = GotoC((AbsBlindage)input.messages[0]);
                }
                break;
            case CombatantStateType.Idle:
                chosedEnum = IdleC();
                break;
            case CombatantStateType.Init:
                chosedEnum = Init();
                break;
            case CombatantStateType.Die:
                chosedEnum = DieC(input.messages);
                break;
            case CombatantStateType.Disappear:
                chosedEnum = DisappearC(input.messages);
                break;
            case CombatantStateType.DisappearFailed:
                chosedEnum = DisappearFailedC(input.messages);
                break;
            case CombatantStateType.UseSkill:
                chosedEnum = UseSkillC((AbsSkill)input.messages[0]);
                break;
        }
        if (chosedEnum != null)
        {
            if (onItemEvent != null)
            {
                onItemEvent(this, stateType);
            }
            while (chosedEnum.MoveNext())
            {
                yield return chosedEnum.Current;
            }
        }
        else
        {
            yield return null;
        }
    }

    public abstract IEnumerator AttackC();

    public abstract IEnumerator AimC();

    public abstract IEnumerator UseSkillC(AbsSkill skill);

    /// <summary>
    /// Checked against CurrentEnum in GotoC, so a change away from Goto stops the walk and the
    /// turn.
    /// </summary>
    public bool IsGoto(CombatantStateType stateType)
    {
        return CombatantStateType.Goto == stateType;
    }

    public virtual void Recoil(IWeapon weapon)
    {

    }

    public virtual void Damage(IWeapon weapon)
    {
    }

    public virtual bool IsShowFire()
    {
        return true;
    }

    public virtual bool IsShowTrajectory()
    {
        return true;
    }

    public virtual void Reload(IWeapon weapon)
    {
        // Reloading goes through the state machine. OnTick then passes the weapon on to ReloadC as
        // the first message.
        ChangeState(CombatantStateType.Reload, weapon);
    }

    public virtual void Restart()
    {
        // A full reset: every state slot goes back to None and the messages are dropped before the
        // tree restarts. All skills are stopped after that.
        if (behaviorTree != null && behaviorTree.input != null)
        {
            behaviorTree.StopBt();
            behaviorTree.input.LastEnum = CombatantStateType.None;
            behaviorTree.input.CurrentEnum = CombatantStateType.None;
            behaviorTree.input.RunningEnum = CombatantStateType.None;
            behaviorTree.input.NextEnum = CombatantStateType.None;
            behaviorTree.input.messages = null;
            behaviorTree.currentNode = null;
            behaviorTree.currentTickCoroutine = null;
            behaviorTree.currentTransitionCoroutine = null;
            behaviorTree.StartBt();
        }
        // 停止技能.
        for (int i = 0; i < skills.Count; i++)
        {
            skills[i].Stop();
        }
    }

    public override void RestartWithState(CombatantStateType itemStateType, params object[] messages)
    {
        // Ignored while Die is last, current or next, so a dying unit cannot be moved to another
        // state. Unlike Restart, it keeps the last and current states and only queues the
        // requested state as next, with its messages.
        if (behaviorTree != null && behaviorTree.input != null && behaviorTree.input.LastEnum != CombatantStateType.Die && behaviorTree.input.CurrentEnum != CombatantStateType.Die && behaviorTree.input.NextEnum != CombatantStateType.Die)
        {
            behaviorTree.StopBt();
            behaviorTree.input.RunningEnum = CombatantStateType.None;
            behaviorTree.input.NextEnum = itemStateType;
            behaviorTree.input.messages = messages;
            behaviorTree.currentNode = null;
            behaviorTree.currentTickCoroutine = null;
            behaviorTree.currentTransitionCoroutine = null;
            behaviorTree.StartBt();
        }
    }

    public virtual void RandomAimPosition()
    {
        // Without a Target, the previous aim transform is kept.
        if (Target != null)
        {
            aimTrans = Target.RandomBody();
        }
    }

    public virtual Vector3 GetAimPosition()
    {
        if (aimTrans == null)
        {
            return Vector3.zero;
        }
        return aimTrans.position;
    }

}
