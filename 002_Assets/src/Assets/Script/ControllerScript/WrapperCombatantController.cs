/*
 * A state-machine item that forwards its target, state ticks, transitions, messages and key-value
 * access to the inner combatant controller in item. When item is null it falls back to neutral
 * behaviour: the target reads as null and writes to it are dropped, the coroutines yield one null
 * frame, messages and sets are ignored, and gets return the type's default.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Jalrinor.Tools;
using Jalrinor.Cs;
using Jalrinor.LL;

using Util;
using Jalrinor.Shooter.Messages;

/// <summary>
/// 包装状态机
/// </summary>
public class WrapperCombatantController : AbsItemController<CombatantStateType>
{
    public AbsCombatantController item;

    public override AbsItem Target { get { return item != null ? item.Target : null; } set { if (item != null) item.Target = value; } }

    public override IEnumerator OnTick(CombatantStateType stateType, ItemInput<CombatantStateType> input)
    {
        if (item != null)
        {
            // The inner coroutine is stepped by hand so each value it yields passes through
            // unchanged to whoever runs this one.
            IEnumerator tick = item.OnTick(stateType, input);
            while (tick.MoveNext())
            {
                yield return tick.Current;
            }
        }
        else
        {
            // Yields once so callers still receive a coroutine that lasts one frame.
            yield return null;
        }
    }

    public override IEnumerator OnTransition(CombatantStateType stateType, ItemInput<CombatantStateType> input)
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
        if(item != null)
        {
            // Base Handle is not called, so the wrapper adds no message handling of its own.
            item.Handle<T>(source, switchMessage, messages);
        }
    }

    public override void Set<T>(string key, T value, [Optional] T oldValue, AbsOperator valueOperator = null)
    {
        if (item != null)
        {
            item.Set<T>(key, value, oldValue, valueOperator);
        }
    }

    public override T Get<T>(string key)
    {
        if (item != null)
        {
            return item.Get<T>(key);
        }
        // Without an inner item, Get<int> returns 0 and Get<string> returns null.
        return default(T);
    }

    public override T GetWithParams<T>(string key, params object[] objects)
    {
        if (item != null)
        {
            return item.GetWithParams<T>(key,objects);
        }
        return default(T);
    }
}
