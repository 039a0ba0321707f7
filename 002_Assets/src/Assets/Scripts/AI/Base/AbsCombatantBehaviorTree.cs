/*
 * Binds the generic item behavior tree to CombatantStateType, adding nothing else.
 */
using UnityEngine;
using Jalrinor.Ai.BehaviorTree;

public class AbsCombatantBehaviorTree : AbsItemBehaviorTree<CombatantStateType>
{
}
