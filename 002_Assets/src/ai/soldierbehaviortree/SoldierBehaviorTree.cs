/*
 * Supplies the soldier's behavior tree with evaluators that answer yes or no to a combatant state
 * change. SoldierEvaluater settles conflicts between the running state and a requested next state
 * using a fixed priority table plus a few hard-coded exceptions. The other evaluators check the
 * controller's message tickers or roll a coin to decide on crouching and moving. Both movement
 * evaluators also store the chosen cover point in the input's messages, where later steps can read
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using Jalrinor.Shooter.Messages;
using Jalrinor.Times;
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Jalrinor.Ai.BehaviorTree.Nodes;

public class SoldierBehaviorTree : AbsCombatantBehaviorTree {
    public SoldierBehaviorTree() {
    }

    public override void Awake() {
        base.Awake();
    }

    public class SoldierEvaluater : NextItemStateEvaluater<CombatantStateType> {
        /// <summary>
        /// IsHighPriority lets the higher number win; equal values, such as Patrol and Idle1 at 10,
        /// never outrank each other.
        /// </summary>
        private static readonly Dictionary<CombatantStateType, int> sPriorityDict = new Dictionary<CombatantStateType, int>() {
            {CombatantStateType.None,       0},
            {CombatantStateType.Init,       1},
            {CombatantStateType.Idle,       11},
            {CombatantStateType.Stand,      13},
            {CombatantStateType.Crouch,     12},
            {CombatantStateType.Change,     92},
            {CombatantStateType.Reload,     91},
            {CombatantStateType.Aim,        81},
            {CombatantStateType.Attack,     82},
            {CombatantStateType.Goto,       101},
            {CombatantStateType.Patrol,     10},
            {CombatantStateType.Idle1,      10},
            {CombatantStateType.TNT,        102},
            {CombatantStateType.UseSkill,   100},
            {CombatantStateType.Die,        999},
            {CombatantStateType.Disappear,  998},
            {CombatantStateType.DisappearFailed,998},
        };

        public SoldierEvaluater(CombatantStateType theEnum) : base(theEnum) {
        }

        /// <summary>
        /// Returns whether the state this evaluator guards should run. Example: with Aim (81)
        /// running and Reload (91) requested, the Reload evaluator passes at the same-state
        /// priority check, while the Aim evaluator fails because the request outranks it.
        /// </summary>
        public override bool Evaluate(ItemInput<CombatantStateType> input) {
            // Dying overrides everything: only the Die evaluator accepts a Die request, and every
            // other evaluator rejects it.
            if (theEnum == CombatantStateType.Die && input.NextEnum == CombatantStateType.Die) {
                return true;
            }
            if (input.NextEnum == CombatantStateType.Die) {
                return false;
            } else {
                if (theEnum == CombatantStateType.Reload && input.RunningEnum == CombatantStateType.Attack
                    && input.NextEnum == CombatantStateType.Reload) {
                    return true;
                } else if (theEnum == CombatantStateType.Goto && input.NextEnum == CombatantStateType.Goto
                   && input.RunningEnum == CombatantStateType.Reload) {      // 移动状态是始终是高优先级
                    return true;
                }
                // Stops a running reload from holding on once a move is requested, so the Goto
                // branch can take over.
                if (theEnum == CombatantStateType.Reload && input.NextEnum == CombatantStateType.Goto
                   && input.RunningEnum == CombatantStateType.Reload) {    // 换弹中移动了
                    return false;
                }
                if (theEnum == input.NextEnum && IsHighPriority(theEnum, input.RunningEnum)) {
                    return true;
                }
                if (IsHighPriority(input.NextEnum, theEnum)) {
                    return false;
                } else {
                    // With no stronger request, the state passes if nothing is running and it is
                    // the one requested, or if it is already the running state.
                    return input.RunningEnum.Equals(CombatantStateType.None) && input.NextEnum.Equals(theEnum)
                        || input.RunningEnum.Equals(theEnum);
                }
            }
        }
        
        public static bool IsHighPriority(CombatantStateType left, CombatantStateType right) {
            int rightPriority = -1;
            int leftPriority = -1;
            // A state missing from the table leaves the out value at 0, the same rank as None.
            sPriorityDict.TryGetValue(left, out leftPriority);
            sPriorityDict.TryGetValue(right, out rightPriority);
            return leftPriority > rightPriority;
        }
    }

    /// <summary>
    /// 是否下蹲
    /// </summary>
    public class CrouchEvaluater : AbsEvaluater<ItemInput<CombatantStateType>> {

        public CrouchEvaluater() {
        }

        public override bool Evaluate(ItemInput<CombatantStateType> input) {
            // The cast requires the item controller to be an AbsCombatantController; a null ticker
            // set means no crouch.
            KeyTickers<MessageType> tickers = ((AbsCombatantController)input.itemController).messageTickers;
            // Crouches only while an Aimed message ticker is still running.
            return tickers == null ? false : tickers.IsRunning(MessageType.Aimed);
        }
    }

	/// <summary>
	/// 队友移动
	/// </summary>
    public class TeammateMoveEvaluater : AbsEvaluater<ItemInput<CombatantStateType>> {

        public TeammateMoveEvaluater() {
        }

        public override bool Evaluate(ItemInput<CombatantStateType> input) {
            // Moves on about half of evaluations, and fetches the target only on success.
            bool result = Random.value > 0.5f;
            if (result) {
                input.messages = new object[] { TeammateBlindageGroup.Instance.RandomAvailableBlindage () };
            }
            return result;
        }
    }

    /// <summary>
    /// 移动
    /// </summary>
    public class MoveEvaluater : AbsEvaluater<ItemInput<CombatantStateType>> {

        public MoveEvaluater() {
        }

        public override bool Evaluate(ItemInput<CombatantStateType> input) {
            // Also refuses if the previous state was already Goto, so the soldier does not move
            // twice in a row.
            bool result = Random.value > 0.5f && !(input.LastEnum == CombatantStateType.Goto);
            if (result) {
                // The cover is picked relative to this controller's game object and passed on as
                // the only message.
                input.messages = new object[] { BlindageManager.Instance.RandomAvailbleBlindage (input.itemController.gameObject) };
            }
            return result;
        }
    }
}
