/// <summary>
/// Per-agent state shared by the evaluators and tickers: current, running, last, a temporary copy
/// of the previous current, and the queued next state. It also holds the controller that performs
/// the ticks and untyped tag and message arrays. Done resets RunningEnum to the enum's zero value.
/// </summary>
public class ItemInput<TEnum> where TEnum : struct, System.IComparable, System.IFormattable, System.IConvertible {
    protected TEnum currentEnum;
    protected TEnum runningEnum;
    protected TEnum lastEnum;
    protected TEnum tempLastEnum;
    protected TEnum nextEnum = default(TEnum);

    public AbsItemController<TEnum> itemController;

    public object[] tags;
    public object[] messages;

    public ItemInput() {
    }

    public virtual TEnum CurrentEnum {
        get { return currentEnum; }
        set { currentEnum = value; }
    }

    public virtual TEnum RunningEnum {
        get { return runningEnum; }
        set { runningEnum = value; }
    }

    public virtual TEnum LastEnum {
        get { return lastEnum; }
        set { lastEnum = value; }
    }

    public virtual TEnum TempLastEnum {
        get { return tempLastEnum; }
        set { tempLastEnum = value; }
    }

    public virtual TEnum NextEnum {
        get { return nextEnum; }
        set { nextEnum = value; }
    }

    public virtual void Done() {
        RunningEnum = default(TEnum);
    }
}
