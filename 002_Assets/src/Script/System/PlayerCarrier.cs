using UnityEngine;

using Yx.Cs;


/// <summary>
/// 玩家载具控制逻辑
/// </summary>

public class PlayerCarrier : SingletonScript<PlayerCarrier>
{
    /// <summary>
    /// 载具装甲和血量
    /// </summary>
    public AbsBlindage playerBlindage;
    /// <summary>
    /// 载具的父脚本
    /// </summary>
    public GameObject playerParent = null;
    /// <summary>
    /// Starts null, like playerParent; nothing in this class assigns either, so readers must handle
    /// null.
    /// </summary>
    public AbsCarrierController playerCarrierController = null;


    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
