/*
 * Teammate behavior tree that adds nothing to AISoldierBehaviorTree; Awake only delegates to it.
 */
using UnityEngine;


using Jalrinor.Ai.BehaviorTree;
using Jalrinor.Ai.BehaviorTree.Nodes;
using Jalrinor.Ai.BehaviorTree.Tickers;
using Jalrinor.Ai.BehaviorTree.Evaluaters;

public class TeammateBehaviorTree : AISoldierBehaviorTree {
    public TeammateBehaviorTree() {
    }

    public override void Awake() {
        base.Awake();
    }
}
