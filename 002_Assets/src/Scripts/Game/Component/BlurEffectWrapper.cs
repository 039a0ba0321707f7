/*
 * Adds a blur image effect and a tween for it to this object at startup, but only when
 * SysInfoManager.IsSysLevelHigh is true. Otherwise no components exist, Begin does nothing,
 * Enabled reads false and writes are ignored. Begin turns the blur on and restarts the tween,
 * while Enabled reads or sets only the blur.
 */
using UnityEngine;

public class BlurEffectWrapper : MonoBehaviour
{
#region members
    BlurEffect blurEffect = null;
    TweenBlurEffect tweenBlurEffect = null;
#endregion
	
#region Unity event handlers
    void Awake()
    {
        // Both components are added disabled, so no blur runs until Begin or the Enabled setter
        // turns it on.
        if (SysInfoManager.IsSysLevelHigh)
        {
            blurEffect = gameObject.AddComponent<BlurEffect>();
            blurEffect.enabled = false;
            blurEffect.iterations = 3;
            blurEffect.blurSpread = 0.6f;
            blurEffect.blurShader = Shader.Find("Hidden/BlurEffectConeTap");
            tweenBlurEffect = gameObject.AddComponent<TweenBlurEffect>();
            tweenBlurEffect.fromIterations = 3;
            tweenBlurEffect.toIterations = 0;
            tweenBlurEffect.blurSpread = 0.6f;
            tweenBlurEffect.enabled = false;
        }
    }
#endregion
	
#region instance methods
    public void Begin()
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            // Begin only acts while the blur is off, so calling it again during a blur does not
            // restart the tween.
            if (!blurEffect.enabled)
            {
                blurEffect.enabled = true;
                tweenBlurEffect.ResetToBeginning();
                tweenBlurEffect.enabled = true;
            }
        }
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
                result = blurEffect.enabled;
            }
            return result;
        }
        set
        {
            if (SysInfoManager.IsSysLevelHigh)
            {
                blurEffect.enabled = value;
            }
        }
    }
#endregion
}
