using UnityEngine;

/// <summary>
/// 任务点(出生点、掩体、巡逻点), 同物体上一般带有掩体; 停用时不参与查找.
/// </summary>
public class MissionPoint : MonoBehaviour
{
}
