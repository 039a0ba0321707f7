/*
 * A destructible item that shows an impact effect when hit, loses one hit point per Damaged
 * message starting from 3, and explodes when that reaches zero. The explosion submits a batch of
 * tasks to the task manager, broadcasts an Explode message through the input controller, then
 * releases the object back to its recycler.
 */
using UnityEngine;
using Jalrinor.Cs.String;
using Jalrinor.Cs;
using Jalrinor.Tools;
using static GameObjectRecycle;
using Jalrinor.Shooter.Messages;
using Jalrinor.Tasks;

public class OilDrumController : AbsItem
{
	/// <summary>
	/// 角色数据
	/// </summary>
	public Jalrinor.Excel.CharacterInfo characterInfo;

    public GoRecycleItem recycleItem;

    public AbsBlindage blindage;

    private int currentHp = 3;
	
	public EffectsManager.EffectType hitEffectType = EffectsManager.EffectType.WFXM_BImpactSoftBodyHole;
	
	public EffectsManager.EffectType explodeEffectType = EffectsManager.EffectType.WFXM_ExplosiveSmokeGroundSmall;
	
	void Start()
	{
        // The power is read from characterInfo when the delegate runs, not when it is registered.
        valueDict.Register<int>("POWER", () =>
        {
            return characterInfo.power;
        });
    }

    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        switchMessage.Case<AbsItem, AbsShooterHit>(MessageType.Hitted, (AbsItem item, AbsShooterHit hit) =>
        {
			SingletonScript<EffectsManager>.Instance.Effect(hit.point, hit.normal, this.gameObject.transform, hitEffectType, 5);
        })
        .Case<AbsItem, AbsShooterHit>(MessageType.Damaged, (AbsItem item, AbsShooterHit hit) =>
        {
            // Starting from 3, the third Damaged message brings currentHp to 0 and triggers
            // Explode.
            currentHp--;
            if (currentHp <= 0)
            {
                Explode(hit);
            }
        });

        // Passes the message on to the base class so its own cases are checked too.
        base.Handle<T>(source, switchMessage, messages);
    }

    private void Explode(AbsShooterHit hit)
    {
        camp = Camp.Camp0;
        // The position is captured before any task is built, because the object is released at the
        // end of this method.
        Vector3 position = transform.position;

		Singleton<TaskManager>.Instance.Submit(
			new EffectTask(explodeEffectType, position, 4f, false),
			new SoundEffectTask("fx_explode2", position, false),
			new HitsInSphereTask(position, 8, false, "Bip001 HeadBip001 Neck"),
			new ExplodeTask(this, position, 8, false),
			new ValueOperatorTask(new IntRefOperator("CURRENT_HP", "TARGET_POWER", -100, ValueType.Percent, new[]{this}), ValueOperatorTask.SourceType.OtherCamp, this)
		);

        SingletonScript<GameManager>.Instance.inputController.Handle(this, MessageType.Explode, this);
        
        // Released last, after the tasks and the Explode message have been given this item.
        recycleItem.Release();
    }
}
