using System.Collections;


public interface IShirker
{
    /// <summary>
    /// 当前掩体
    /// </summary>
    IBlindage CurrentBlindage { get; set; }
    /// <summary>
    /// 显示
    /// </summary>
    IEnumerator Show();
    /// <summary>
    /// 隐藏
    /// </summary>
    IEnumerator Hide();
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="blindage"></param>
    /// <returns></returns>
    IEnumerator ShowC(IBlindage blindage);
    /// <summary>
    /// 隐藏
    /// </summary>
    /// <param name="blindage"></param>
    /// <returns></returns>
    IEnumerator HideC(IBlindage blindage);
    /// <summary>
    /// 到达掩体
    /// </summary>
    /// <param name="blindage"></param>
    /// <returns></returns>
    IEnumerator GotoC(IBlindage blindage);
    /// <summary>
    /// 事件-离开掩体时
    /// </summary>
    /// <param name="blindage"></param>
    void OnLeave(IBlindage blindage);
    /// <summary>
    /// 事件-去掩体时
    /// </summary>
    /// <param name="blindage"></param>
    void OnGoto(IBlindage blindage);
    /// <summary>
    /// 事件-到达掩体后
    /// </summary>
    /// <param name="blindage"></param>
    void OnArrive(IBlindage blindage);
}
