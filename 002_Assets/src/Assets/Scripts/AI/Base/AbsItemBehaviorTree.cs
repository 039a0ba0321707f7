/*
 * On Awake, gives the tree a new input holding this object's item controller for the same state
 * type.
 */
using UnityEngine;
using Jalrinor.Ai.BehaviorTree;

public abstract class AbsItemBehaviorTree<TEnum> : AbsBehaviorTree<ItemInput<TEnum>> where TEnum : struct, System.IComparable, System.IFormattable, System.IConvertible
{
    public override void Awake()
    {
        input = new ItemInput<TEnum>();
        input.itemController = GetComponent<AbsItemController<TEnum>>();
        // Base Awake runs only after input and its controller are set.
        base.Awake();
    }
}
