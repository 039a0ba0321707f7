/*
 * On Start, shows this object and all its children on high-end devices and hides them otherwise.
 */
using UnityEngine;

public class LowDeactive : MonoBehaviour
{
    void Start()
    {
        // 低端机关闭
        if (SysInfoManager.IsSysLevelHigh)
        {
            gameObject.SetActiveRecursively(true);
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
    }
}
