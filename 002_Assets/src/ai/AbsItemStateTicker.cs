/*
 * Generic state-machine pieces for behavior trees whose input is an ItemInput carrying enum
 * states. NextItemStateEvaluater admits a node when the input's queued or running state equals its
 * enum. ItemStateTicker saves the previous current state, marks its own state as current and
 * running, and runs the controller's OnTick coroutine between the TickBefore and TickAfter hooks.
 * It then publishes the saved state as LastEnum, clears the running state and queues the follow-up
 * state from NextEnum. Transition forwards the controller's OnTransition coroutine.
 */
using UnityEngine;
using System;

using System.Collections;
using System.Collections.Generic;

using Jalrinor.Ai.BehaviorTree.Evaluaters;
using Jalrinor.Ai.BehaviorTree.Tickers;

public abstract class AbsItemStateTicker<TEnum> : AbsTicker<ItemInput<TEnum>> where TEnum : struct, IComparable, IFormattable, IConvertible {
    public TEnum theEnum;

    public AbsItemStateTicker(TEnum theEnum) {
        this.theEnum = theEnum;
    }
}

/// <summary>
/// 状态选择
/// </summary>
public class NextItemStateEvaluater<TEnum> : AbsEvaluater<ItemInput<TEnum>> where TEnum : struct, IComparable, IFormattable, IConvertible {
    public TEnum theEnum;

    public NextItemStateEvaluater(TEnum theEnum) {
        this.theEnum = theEnum;
    }

    public override bool Evaluate(ItemInput<TEnum> input) {
        // RunningEnum is checked as well as NextEnum, so the node still passes while its state is
        // in progress, not only when it is queued.
        return input.NextEnum.Equals(theEnum) || input.RunningEnum.Equals(theEnum);
    }
}

public class ItemStateTicker<TEnum> : AbsItemStateTicker<TEnum> where TEnum : struct, IComparable, IFormattable, IConvertible {
    /// <summary>
    /// Falls back to the enum's zero value when only the one-argument constructor is used.
    /// </summary>
    public TEnum nextEnum = default(TEnum);

    public ItemStateTicker(TEnum theEnum) : base(theEnum) {
    }

    public ItemStateTicker(TEnum theEnum, TEnum nextEnum) : base(theEnum) {
        this.nextEnum = nextEnum;
    }

    public override IEnumerator Tick(ItemInput<TEnum> input) {
        // The old state is held in TempLastEnum and only copied to LastEnum after OnTick ends, so
        // LastEnum keeps its earlier value while the tick runs.
        input.TempLastEnum = input.CurrentEnum;
        input.CurrentEnum = theEnum;
        input.RunningEnum = theEnum;
        TickBefore(input);
        IEnumerator tick = input.itemController.OnTick(theEnum, input);
        while (tick.MoveNext()) {
            yield return tick.Current;
        }
        TickAfter(input);
        input.LastEnum = input.TempLastEnum;
        // Done clears RunningEnum before NextEnum runs, so overrides see an already updated
        // LastEnum and a default RunningEnum.
        input.Done();
        input.NextEnum = NextEnum(input);
    }

    public virtual void TickBefore(ItemInput<TEnum> input) {
    }

    public virtual void TickAfter(ItemInput<TEnum> input) {
    }

    public override IEnumerator Transition(ItemInput<TEnum> input) {
        IEnumerator transition = input.itemController.OnTransition(theEnum, input);
        while (transition.MoveNext()) {
            yield return transition.Current;
        }
    }

    /// <summary>
    /// 完成动作后跳到的状态
    /// </summary>
    /// <returns>The enum.</returns>
    /// <param name="input">Input.</param>
    public virtual TEnum NextEnum(ItemInput<TEnum> input) {
        return nextEnum;
    }
}
