using UnityEngine;

public interface IBlindage {
    /// <summary>
    /// 掩体类型
    /// </summary>
    BlindageType BType { get; set; }
    /// <summary>
    /// 临近上个掩体
    /// </summary>
    IBlindage LastBlindage { get; set; }
    /// <summary>
    /// 临近下个掩体
    /// </summary>
    IBlindage NextBlindage { get; set; }
    /// <summary>
    /// 当前掩蔽者
    /// </summary>
    IShirker CurrentShirker { get; set; }
    /// <summary>
    /// 掩体是否可用
    /// </summary>
    bool IsAvailable { get; set; }
    /// <summary>
    /// 事件-有掩蔽者离开时
    /// </summary>
    /// <param name="shirker"></param>
    void OnLeave(IShirker shirker);
    /// <summary>
    ///  事件-有掩蔽者前往时
    /// </summary>
    /// <param name="shirker"></param>
    void OnGoto(IShirker shirker);
    /// <summary>
    /// 事件-掩蔽者临近到达时
    /// </summary>
    /// <param name="shirker"></param>
    void OnPreArrive(IShirker shirker);
    /// <summary>
    ///  事件-掩蔽者到达时
    /// </summary>
    /// <param name="shirker"></param>
    void OnArrive(IShirker shirker);
    /// <summary>
    /// 销毁
    /// </summary>
    /// <param name="blindageType"></param>
    void Destroy(BlindageType blindageType);
}
