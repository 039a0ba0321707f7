/// <summary>
/// 移动
/// </summary>
public interface IMovement
{
    /// <summary>
    /// 移动
    /// </summary>
    void Move();
}
