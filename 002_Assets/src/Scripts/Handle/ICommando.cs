/// <summary>
/// 指挥官
/// </summary>
public interface ICommando
{
    /// <summary>
    /// 执行
    /// </summary>
    void Execute();
    /// <summary>
    /// 开始时
    /// </summary>
    void OnStart();
    /// <summary>
    /// 执行中
    /// </summary>
    void OnProccess();
    /// <summary>
    /// 退出
    /// </summary>
    void OnFinish();
}
