/*
 * A teammate soldier that on start sets its hp to 10 and attack to 1000, builds a floating info
 * tag from a pooled panel template, heads for the team's default cover and registers with its camp
 * commander. An attack picks a random enemy, eases both look-at helpers onto the aim point, runs
 * the weapon, then switches the helpers off.
 */
using UnityEngine;

using Jalrinor.Tools;
using Jalrinor.LL;
using Jalrinor.Cs;
using Jalrinor.Cs.Extesions;
using Jalrinor.Times;
using Jalrinor.Shooter.Messages;
using Jalrinor.Shooter.Skills;
using Proto.Team;

using System.Collections;
using System.Collections.Generic;

using AdUnion.Log;
using UILibrary.TempScripts;

public class TeammateSoldierController : AbsSoldierController
{
    public TeammateTag teammateTag;
    public DummyLookAt dummyLookAt;
    public LookAt lookAt;

    public override void Start()
    {
        base.Start();
        messageTickers.AddTicker(MessageType.Aim, 1);
        characterInfo.hp = 10;
        characterInfo.currentHp = 10;
        characterInfo.atk = 1000;
        {
            GameObject infoPanelTemplate = GameObjectPool.Instance.Find("enemy_info_02panel");
            // The copy is put under the template's parent, and its rotation and scale are reset
            // afterwards because reparenting keeps the world transform.
            GameObject infoPanel = Instantiate(infoPanelTemplate) as GameObject;
            infoPanel.transform.parent = infoPanelTemplate.transform.parent;
            infoPanel.transform.eulerAngles = Vector3.zero;
            infoPanel.transform.localScale = Vector3.one;
            // The tag follows the UITag node under the head bone; Update and OnDestroy both call
            // into it.
            teammateTag = new TeammateTag(this, Camera.mainCamera, transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head/UITag"), infoPanel, characterInfo);
            teammateTag.Enabled = true;
        }
        dummyLookAt = GetComponent<DummyLookAt>();
        lookAt = GetComponent<LookAt>();
        this.blindage = AbsSingletonBlindageGroup<TeammateBlindageGroup>.Instance.defaultBlindage;
        // Starts the soldier moving to the default teammate blindage.
        ChangeState(CombatantStateType.Goto, blindage);

        SingletonScript<GameCommander>.Instance.FindCampCommander(camp).AddCombatant(this);
    }

    public override void Update()
    {
        base.Update();
        teammateTag.Update();
    }

    public override void OnDestroy()
    {
        teammateTag.OnDestroy();
    }

    public override IEnumerator UseSkillC(AbsSkill skill)
    {
        // Skills do nothing here: the coroutine yields once and ends.
        yield return null;
    }

    public override IEnumerator AttackC()
    {

        // If no enemy is returned, the attack ends without aiming or firing.
        Target = SingletonScript<GameCommander>.Instance.RandomEnemy(camp);

        if (Target != null)
        {
            dummyLookAt.enabled = true;
            lookAt.enabled = true;
            // Each frame closes 30% of the remaining gap, so a 1 unit offset becomes 0.7, then
            // 0.49, and falls under 0.03 after about 10 frames; only dummyLookAt is measured.
            while (Vector3.Distance(dummyLookAt.target, GetAimPosition()) > 0.03f)
            {
                dummyLookAt.target = Vector3.Lerp(dummyLookAt.target, GetAimPosition(), 0.3f);
                lookAt.target = Vector3.Lerp(lookAt.target, GetAimPosition(), 0.3f);
                yield return null;
            }

            if (weapon != null)
            {
                // The weapon coroutine is stepped here so its yields run inside this attack,
                // before the helpers are disabled.
                IEnumerator use = weapon.Use(this);
                while (use.MoveNext())
                {
                    yield return use.Current;
                }
            }

            yield return new WaitForSeconds(0.1f);

            dummyLookAt.enabled = false;
            lookAt.enabled = false;
        }
    }

    public override void Damage(IWeapon w)
    {
        AbsShooterHit hit = null;
        // The ray starts at this soldier's own weapon fire position and direction, and Player,
        // DummyLookAt and IK layers are excluded from the cast.
        Ray ray = new Ray(weapon.firePosition.transform.position, weapon.firePosition.transform.forward);
        if (ShooterHitHelper.Raycast(ray, out hit, LayerHelper.ExceptLayer(LayerMask.NameToLayer("Player"), LayerMask.NameToLayer("DummyLookAt"), LayerMask.NameToLayer("IK"))))
        {
            // A miss produces no attack.
            SingletonScript<GameManager>.Instance.Attack(hit.gameObject, gameObject, hit);
        }
    }
}
