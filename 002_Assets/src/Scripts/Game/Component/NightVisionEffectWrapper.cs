/*
 * Adds a NightVision component to this object only when SysInfoManager.IsSysLevelHigh is true.
 * Enabled then switches that component; otherwise it reads false and ignores writes.
 */
using UnityEngine;

public class NightVisionEffectWrapper : MonoBehaviour
{
#region members
    NightVision nightVision = null;
#endregion
	
#region Unity event handlers
    void Awake()
    {
        // The added component starts enabled, since nothing here turns it off.
        if (SysInfoManager.IsSysLevelHigh)
            nightVision = gameObject.AddComponent<NightVision>();	
    }
#endregion
	
#region properties
    public bool Enabled
    {
        get 
        {
            bool result = false;
            if (SysInfoManager.IsSysLevelHigh)
            {
                result = nightVision.enabled;
            }
            return result;
        }
        set
        {
            if (SysInfoManager.IsSysLevelHigh)
            {
                nightVision.enabled = value;
            }
        }
    }
#endregion
}
