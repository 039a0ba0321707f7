/*
 * Routes camera commands to whichever AbsCameraAction is current and switches between the actions
 * held in cameraActions. Rotate, Shake and Recoil reach only the current action. SetAcc,
 * SetAnimInfo and SetReferenceTrans are sent to every listed action, so inactive ones stay up to
 * date. Switching runs Exit on the old action and Enter on the new one, and SetBlindageInfo copies
 * angle ranges into ShooterGameTricker.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 游戏中相机动作管理.
/// 目前有的动作都由需要对应的相机动作脚本
/// 简单、无组合状态的动作（如：旋转）可以放到相机类中实现
/// </summary>
public class CameraAction : Jalrinor.Cs.SingletonScript<CameraAction>, ICameraRotate, ICameraShake
{
    public List<AbsCameraAction> cameraActions;

    public AbsCameraAction currentAction;

    public bool isEnabled = true;

    /// <summary>
    /// Each listed action is initialised once here, after the base Awake, so the list must be
    /// filled before the object wakes.
    /// </summary>
    public override void Awake ()
    {
        base.Awake ();
        for (int i = 0; i < cameraActions.Count; i++) {
            cameraActions [i].Init ();
        }
    }

    public void Refresh ()
    {
        currentAction.Refresh ();
    }

    #region 旋转

    /// <summary>
    /// Rotate the specified offset and t.
    /// </summary>
    /// <param name="offset">Offset.</param>
    /// <param name="t">The time component.</param>
    public void Rotate (Vector3 offset, float t)
    {
        // Unity's object truth test is false for a null or destroyed action, so calls made before
        // any action is set are dropped.
        if (currentAction) {
            currentAction.Rotate (offset, t);
        }
    }

    #endregion

    #region 震动

    public void Shake (float value)
    {
        if (currentAction) {
            currentAction.Shake (value);
        }
    }
    #endregion

    #region 后座

    public void Recoil (float value)
    {
        if (currentAction) {
            currentAction.Recoil (value);
        }
    }
    #endregion

    public void SetAcc (int value)
    {
        for (int i = 0; i < cameraActions.Count; ++i) {
            cameraActions [i].SetAcc (value);
        }
    }

    /// <summary>
    /// Matches the exact runtime type, not subclasses. Returns the first such entry in list order,
    /// or null if there is none.
    /// </summary>
    public AbsCameraAction FindCameraAction (System.Type actionType)
    {
        for (int i = 0; i < cameraActions.Count; i++) {
            if (cameraActions [i] != null && cameraActions [i].GetType () == actionType) {
                return cameraActions [i];
            }
        }
        return null;
    }

    public bool IsCameraAction (System.Type actionType)
    {
        return currentAction == null ? false : currentAction.GetType () == actionType;
    }

    /// <summary>
    /// An unknown type gives null from FindCameraAction, which the overload below ignores, leaving
    /// the current action unchanged.
    /// </summary>
    public void SetCurrentAction (System.Type actionType, params object[] messages)
    {
        SetCurrentAction (FindCameraAction (actionType), messages);
    }

    public void SetCurrentAction (AbsCameraAction cameraAction, params object[] messages)
    {
        if (!isEnabled)
            return;

        // Switches only to a different, live action. Exit receives the next action and Enter
        // receives the previous one. currentAction is replaced only after both calls; doing it
        // earlier would pass Enter itself as the previous action.
        if (currentAction != cameraAction && cameraAction) {
            if (currentAction != null) {
                currentAction.Exit (cameraAction, messages);
            }
            if (cameraAction != null) {
                cameraAction.Enter (currentAction, messages);
                currentAction = cameraAction;
            }
        }

    }

    public void SetAnimInfo (AbsSoldierController.AnimInfo animInfo)
    {
        for (int i = 0; i < this.cameraActions.Count; i++) {
            if (this.cameraActions [i] != null) {
                cameraActions [i].SetAnimInfo (animInfo);
            }
        }
    }

    public void SetReferenceTrans (Transform referenceTrans)
    {
        for (int i = 0; i < this.cameraActions.Count; i++) {
            if (this.cameraActions [i] != null) {
                cameraActions [i].SetReferenceTrans (referenceTrans);
            }
        }
    }

    /// <summary>
    /// Copies the cover's idle, aim and sniper Euler ranges onto the shared ShooterGameTricker
    /// instance and leaves the actions themselves untouched.
    /// </summary>
    public void SetBlindageInfo (AbsBlindage.BlindageInfo blindageInfo)
    {
        
        ShooterGameTricker.Instance.idleRotationX = blindageInfo.idleEulerXRange;
        ShooterGameTricker.Instance.idleRotationY = blindageInfo.idleEulerYRange;
        ShooterGameTricker.Instance.aimRotationX = blindageInfo.aimEulerXRange;
        ShooterGameTricker.Instance.aimRotationY = blindageInfo.aimEulerYRange;
        ShooterGameTricker.Instance.sniperRotationX = blindageInfo.sniperEulerXRange;
        ShooterGameTricker.Instance.sniperRotationY = blindageInfo.sniperEulerYRange;
    }

    public void SetDistance (float distance)
    {
    }
}
