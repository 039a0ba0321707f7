using System;

/// <summary>
/// 由函数提供的数据.
/// </summary>
public class FuncData<T>
{
	public Func<T> func;
}
