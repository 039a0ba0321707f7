/// <summary>
/// 执行者
/// </summary>
public interface IExecutor
{
    /// <summary>
    /// 执行
    /// </summary>
    /// <param name="command"></param>
    /// <param name="messages"></param>
    bool Execute(ICommando command, params object[] messages);

}
