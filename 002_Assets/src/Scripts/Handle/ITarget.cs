/// <summary>
/// 指挥目标
/// </summary>
public interface ITarget
{
    /// <summary>
    /// 接受
    /// </summary>
    /// <param name="command"></param>
    /// <param name="messages"></param>
    /// <returns></returns>
    bool Accept(ICommando command, IExecutor executor, params object[] messages);

}
