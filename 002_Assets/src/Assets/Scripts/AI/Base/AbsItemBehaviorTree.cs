using UnityEngine;
using Jalrinor.Ai.BehaviorTree;

public abstract class AbsItemBehaviorTree<TEnum> : AbsBehaviorTree<ItemInput<TEnum>>
{
    public override void Awake()
    {
        input = new ItemInput<TEnum>();
        input.itemController = GetComponent<AbsItemController<TEnum>>();
        base.Awake();
    }
}
