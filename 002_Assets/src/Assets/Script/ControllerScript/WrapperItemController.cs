/*
 * Has no state logic of its own and forwards ticks, transitions, messages and value access to
 * another controller held in item. When item is null, ticks and transitions yield once, Handle and
 * Set do nothing, and Get returns the default.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Jalrinor.Tools;
using Jalrinor.Cs;
using Jalrinor.LL;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 包装状态机，一般用于与物体逻辑无关的状态包装，例如Ui的状态机行为包装
/// </summary>
/// <typeparam name="TEnum"></typeparam>
public class WrapperItemController<TEnum> : AbsItemController<TEnum>
    where TEnum : struct, IComparable, IFormattable, IConvertible
{
    public AbsItemController<TEnum> item;

    public override IEnumerator OnTick(TEnum stateType, ItemInput<TEnum> input)
    {
        if (item != null)
        {
            IEnumerator tick = item.OnTick(stateType, input);
            // Steps the inner enumerator by hand and re-yields each value, so the caller sees
            // every value the inner coroutine yields.
            while (tick.MoveNext())
            {
                yield return tick.Current;
            }
        }
        else
        {
            yield return null;
        }
    }

    public override IEnumerator OnTransition(TEnum stateType, ItemInput<TEnum> input)
    {
        if (item != null)
        {
            IEnumerator transition = item.OnTransition(stateType, input);
            while (transition.MoveNext())
            {
                yield return transition.Current;
            }
        }
        else
        {
            yield return null;
        }
    }

    public override void Handle<T>(IMessageHandler source, SwitchMessage<MessageType, T> switchMessage, params object[] messages)
    {
        if (item != null)
        {
            // The call is forwarded as is and the base Handle is not called.
            item.Handle<T>(source, switchMessage, messages);
        }
    }

    public override void Set<T>(string key, T value, [Optional] T oldValue, AbsOperator valueOperator = null)
    {
        if (item != null)
        {
            // The value is stored in item's dictionary, and the wrapper's own dictionary is not
            // written.
            item.Set<T>(key, value, oldValue, valueOperator);
        }
    }

    public override T Get<T>(string key)
    {
        if (item != null)
        {
            return item.Get<T>(key);
        }
        // With no item, value types come back as zero or empty and reference types as null.
        return default(T);
    }
}
