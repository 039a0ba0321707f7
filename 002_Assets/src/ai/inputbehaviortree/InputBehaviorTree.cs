/*
 * Builds the behavior tree for input-driven combatants with a selector root holding one action
 * node for each CombatantStateType value except None, added in the order Enum.GetValues returns
 * them. Each node pairs a SoldierEvaluater for its state with a ticker that chooses the follow-up
 * state. Attack returns to Aim and any unlisted state returns to Crouch. Reload goes to Aim while
 * the controller reports Attacking, otherwise to Crouch. Change goes back to Aim if the state
 * before it was Aim or Attack. Aim moves on to Attack only for a type 1 weapon on an
 * InputSoldierController while the fire UI control is pressed.
 */
using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Jalrinor.Ai.BehaviorTree.Nodes;
using UnityEngine;

public class InputBehaviorTree : AbsCombatantBehaviorTree {
    public InputBehaviorTree() {
    }

    public override void Awake() {
        rootNode = new SelectorNode<ItemInput<CombatantStateType>>();
        foreach (CombatantStateType theEnum in System.Enum.GetValues(typeof(CombatantStateType))) {
            switch (theEnum) {
            case CombatantStateType.None:
                break;
            case CombatantStateType.Crouch:
                AbsNode<ItemInput<CombatantStateType>> crouchNode
                    = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum)
                    , new ItemStateTicker<CombatantStateType>(theEnum));
                rootNode.AddChild(crouchNode);
                break;
            case CombatantStateType.Attack:
                AbsNode<ItemInput<CombatantStateType>> attackNode
                    = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum)
                    , new ItemStateTicker<CombatantStateType>(theEnum, CombatantStateType.Aim));
                rootNode.AddChild(attackNode);
                break;
            case CombatantStateType.Reload:
                AbsNode<ItemInput<CombatantStateType>> reloadNode
                    = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum)
                    , new ReloadTicker());
                rootNode.AddChild(reloadNode);
                break;
            case CombatantStateType.Change:
                AbsNode<ItemInput<CombatantStateType>> changeNode
                    = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum)
                    , new ChangeTicker());
                rootNode.AddChild(changeNode);
                break;
            case CombatantStateType.Aim:
                AbsNode<ItemInput<CombatantStateType>> aimNode
                    = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum)
                    , new AimTicker());
                rootNode.AddChild(aimNode);
                break;
            default:
                // Catch-all for states without a dedicated case: the ticker returns to Crouch
                // afterwards.
                AbsNode<ItemInput<CombatantStateType>> node
                    = new ActionNode<ItemInput<CombatantStateType>>(new SoldierBehaviorTree.SoldierEvaluater(theEnum)
                    , new ItemStateTicker<CombatantStateType>(theEnum, CombatantStateType.Crouch));
                rootNode.AddChild(node);
                break;
            }
        }
        // Runs after all children have been added, so the base setup sees the complete root node.
        base.Awake();
    }

    /// <summary>
    /// 换弹滴答（Tick）机
    /// </summary>
    public class ReloadTicker : ItemStateTicker<CombatantStateType> {
        public ReloadTicker() : base(CombatantStateType.Reload) {
        }

        public override CombatantStateType NextEnum(ItemInput<CombatantStateType> input) {
            CombatantStateType nextEnum = this.nextEnum;
            // The controller must implement IInputController, or this cast throws.
            if (((IInputController)input.itemController).Attacking) {
                nextEnum = CombatantStateType.Aim;
            } else {
                nextEnum = CombatantStateType.Crouch;
            }
            return nextEnum;
        }
    }

    /// <summary>
    /// 换枪滴答（Tick）机
    /// </summary>
    public class ChangeTicker : ItemStateTicker<CombatantStateType> {
        public ChangeTicker() : base(CombatantStateType.Change) {
        }

        public override CombatantStateType NextEnum(ItemInput<CombatantStateType> input) {
            CombatantStateType nextEnum = this.nextEnum;
            // ItemStateTicker.Tick has already copied the state that preceded Change into
            // LastEnum, so for Aim then Change the result is Aim, and for Crouch then Change it is
            // Crouch.
            if (input.LastEnum == CombatantStateType.Aim || input.LastEnum == CombatantStateType.Attack) {
                nextEnum = CombatantStateType.Aim;
            } else {
                nextEnum = CombatantStateType.Crouch;
            }
            return nextEnum;
        }
    }

    /// <summary>
    /// 瞄准滴答（Tick）机
    /// </summary>
    public class AimTicker : ItemStateTicker<CombatantStateType> {
        public AimTicker() : base(CombatantStateType.Aim) {
        }

        public override CombatantStateType NextEnum(ItemInput<CombatantStateType> input) {
            CombatantStateType nextEnum = this.nextEnum;
            // The controller must be an AbsCombatantController for this cast. Because &&
            // short-circuits, the UI lookup only runs when the weapon type is 1 and the controller
            // is an InputSoldierController.
            if (((AbsCombatantController)input.itemController).CurrentWeapon().GetWeaponInfo().type == 1
                && (input.itemController is InputSoldierController)
                && GameObjectPool.Instance.FindComponent<UIStateInfo>("war_01_fire_01").isPressed) {
                nextEnum = CombatantStateType.Attack;
            } else {
                nextEnum = CombatantStateType.Aim;
            }
            return nextEnum;
        }
    }
}
