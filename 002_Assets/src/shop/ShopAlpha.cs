/*
 * Keeps a tweener's enabled flag in step with the setting_shop flag in GameContext. The flag is
 * read on Awake and then followed through a listener that is removed on destroy.
 */
using System;
using Dev;
using UnityEngine;
using Jalrinor.Cs;

public class ShopAlpha : MonoBehaviour
{
    public UITweener ut;

    void Awake()
    {
        ut.enabled = Singleton<GameContext>.Instance.setting_shop;
        Singleton<GameContext>.Instance.RegisterKvListener<bool>("setting_shop", OnChange);
    }

    void OnDestroy()
    {
        Singleton<GameContext>.Instance.UnregisterKvListener<bool>("setting_shop", OnChange);
    }

    void OnChange(string key, bool oldValue, bool newValue, object[] messages)
    {
        try
        {
            // Rewinds the tween before toggling it, and restores the label alpha to 1.
            ut.ResetToBeginning();
            ut.enabled = newValue;
            ut.GetComponent<UILabel>().alpha = 1;
        }
        catch (Exception e)
        {
            Log.E(e);
        }
    }
}
