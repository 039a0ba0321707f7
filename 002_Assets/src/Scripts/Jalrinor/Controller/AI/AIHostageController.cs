/*
 * Acts as a soldier controller whose aim, attack, reload-while-aiming and skill coroutines wait
 * one frame and then end without acting, so this combatant never fights. Moving to cover only
 * cross-fades to the run animation, while crouching and state changes pass straight to the base
 * class.
 */
using UnityEngine;
using System.Collections;

public class AIHostageController : AISoldierController
{

    /// <summary>
    /// Animation clip name that OnGoto cross-fades to over 0.1 seconds.
    /// </summary>
    public string runAnim = "H1run_01";

    /// <summary>
    /// 瞄准
    /// </summary>
    public override IEnumerator AimC()
    {
        yield return null;
    }


    /// <summary>
    /// 攻击
    /// </summary>
    public override IEnumerator AttackC()
    {
        yield return null;
    }
    /// <summary>
    /// 瞄准换弹
    /// </summary>

    public override IEnumerator ChangeC()
    {
        yield return null;
    }

    /// <summary>
    /// 蹲下
    /// </summary>
    public override IEnumerator CrouchC()
    {
        return base.CrouchC();
    }

    /// <summary>
    /// 技能
    /// </summary>
    public override IEnumerator UseSkillC(Jalrinor.Shooter.Skills.AbsSkill skill)
    {
        yield return null;
    }
    public override void OnGoto(IBlindage blindage)
    {
        combatantAnimation.CrossFade(runAnim, 0.1f);
    }

    public override void ChangeState(CombatantStateType itemStateType, params object[] messages)
    {
        base.ChangeState(itemStateType, messages);
    }
}
