/*
 * Operators that change one numeric entry on an AbsItem. Each reads the current value under key,
 * computes a new one and writes it back through item.Set, passing the old value and the operator
 * itself. Value operators add a flat amount or a percent of the entry itself, while ref operators
 * add a flat amount or a percent of another entry named by refKey. A null item is ignored, and a
 * valueType other than Value or Percent changes nothing because the switches have no default.
 */
using System;


public abstract class AbsOperator
{
    /// <summary>
    /// Extra data carried with the operator. The classes here only store it, and the item receives
    /// it as part of the operator passed to Set.
    /// </summary>
    public object[] messages;

    public abstract void Operate(AbsItem item);
}

public abstract class AbsValueOperator<TValue> : AbsOperator
{
    public string key;
    public TValue value;
    public ValueType valueType;

    /// <summary>
    /// Shorter overload in which messages is null.
    /// </summary>
    public AbsValueOperator(string key, TValue value, ValueType valueType)
        : this(key, value, valueType, null)
    { }

    public AbsValueOperator(string key, TValue value, ValueType valueType, object[] messages)
    {
        this.key = key;
        this.value = value;
        this.valueType = valueType;
        this.messages = messages;
    }
}

public abstract class AbsRefValueOperator<TRef, TValue> : AbsOperator
{
    public string key;
    public string refKey;
    public TRef refValue;
    public ValueType refValueType;

    public AbsRefValueOperator(string key, string refKey, TRef refValue, ValueType refValueType)
        : this(key, refKey, refValue, refValueType, null)
    { }

    public AbsRefValueOperator(string key, string refKey, TRef refValue, ValueType refValueType, object[] messages)
    {
        this.key = key;
        this.refKey = refKey;
        this.refValue = refValue;
        this.refValueType = refValueType;
        this.messages = messages;
    }
}

public class IntOperator : AbsValueOperator<int>
{
    public IntOperator(string key, int value, ValueType valueType)
    : base(key, value, valueType, null)
    { }

    public IntOperator(string key, int value, ValueType valueType, object[] messages)
    : base(key, value, valueType, messages)
    { }

    public override void Operate(AbsItem item)
    {
        if (item != null)
        {
            var old = item.Get<int>(key);
            switch (valueType)
            {
                case ValueType.Value:
                item.Set<int>(key, old + value, old, this);
                break;
                case ValueType.Percent:
                // old * value is multiplied as integers, then divided by 100 as a float and
                // truncated toward zero. For example, old 150 with value 10 adds 15, but old 7
                // with value 10 adds 0.7, which becomes 0.
                int add = (int)(old * value / 100.0f);
                item.Set<int>(key, old + add, old, this);
                break;
            }
        }
    }
}

public class FloatOperator : AbsValueOperator<float>
{
    public FloatOperator(string key, float value, ValueType valueType)
        : base(key, value, valueType, null)
    { }

    public FloatOperator(string key, float value, ValueType valueType, object[] messages)
    : base(key, value, valueType, messages)
    { }

    public override void Operate(AbsItem item)
    {
        if (item != null)
        {
            var old = item.Get<float>(key);
            switch (valueType)
            {
                case ValueType.Value:
                item.Set<float>(key, old + value, old, this);
                break;
                case ValueType.Percent:
                // Unlike the integer version, nothing is truncated: old 7 with value 10 becomes
                // 7.7.
                float add = old * value / 100.0f;
                item.Set<float>(key, old + add, old, this);
                break;
            }
        }
    }
}

public class IntRefOperator : AbsRefValueOperator<int, int>
{
    public IntRefOperator(string key, string refKey, int refValue, ValueType refValueType)
    : base(key, refKey, refValue, refValueType, null)
    { }

    public IntRefOperator(string key, string refKey, int refValue, ValueType refValueType, object[] messages)
    : base(key, refKey, refValue, refValueType, messages)
    { }

    public override void Operate(AbsItem item)
    {
        if (item != null)
        {
            var old = item.Get<int>(key);
            // In Value mode refKey is ignored and refValue is added as a flat amount.
            switch (refValueType)
            {
                case ValueType.Value:
                item.Set<int>(key, old + refValue, old, this);
                break;
                case ValueType.Percent:
                var refItemValue = item.Get<int>(refKey);
                // The percent is taken from the entry at refKey, not from key. With 200 under
                // refKey and refValue 25, key grows by 50 whatever its own value is, and the
                // result is truncated as in IntOperator.
                int add = (int)(refItemValue * this.refValue / 100.0f);
                item.Set<int>(key, old + add, old, this);
                break;
            }
        }
    }
}

public class FloatRefOperator : AbsRefValueOperator<float, float>
{
    public FloatRefOperator(string key, string refKey, float refValue, ValueType refValueType)
        : base(key, refKey, refValue, refValueType, null)
    { }

    public FloatRefOperator(string key, string refKey, float refValue, ValueType refValueType, object[] messages)
    : base(key, refKey, refValue, refValueType, messages)
    { }

    public override void Operate(AbsItem item)
    {
        if (item != null)
        {
            var old = item.Get<float>(key);
            switch (refValueType)
            {
                case ValueType.Value:
                item.Set<float>(key, old + refValue, old, this);
                break;
                case ValueType.Percent:
                // Same rule as IntRefOperator, but without truncation.
                var refItemValue = item.Get<float>(refKey);
                float add = refItemValue * this.refValue / 100.0f;
                item.Set<float>(key, old + add, old, this);
                break;
            }
        }
    }
}
