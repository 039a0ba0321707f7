/*
 * Live tuning for the camera actions. Public fields hold field-of-view, timing, shake, recoil,
 * rotation and crosshair settings, and Update copies them every frame into the idle, aim, sniper
 * and strafe camera actions and into the crosshair tween. Reset must run first: it finds those
 * components by name through GameObjectPool, seeds the strafe settings from the aim settings, and
 * sets the flag that Update checks. Because the values are pushed every frame, edits from the
 * inspector or from ShooterGameTrickerUI take effect at once and overwrite anything else written
 * to the same action fields.
 */
using UnityEngine;
using Yx.Utils;

/// <summary>
/// 调整GameTricker的数据
/// </summary>
public class ShooterGameTricker : AbsGameTricker<ShooterGameTricker>
{
    /// <summary>
    /// Each RotationX/RotationY pair is written to the matching action's eulerXRange and
    /// eulerYRange on every update.
    /// </summary>
    public Vector2 idleRotationX;
    public Vector2 idleRotationY;
    //hip fire
    public Vector2 aimRotationX;
    public Vector2 aimRotationY;
    public AnimationCurve aimRecoilX;
    public AnimationCurve aimRecoilY;
    //scope
    public Vector2 sniperRotationX;
    public Vector2 sniperRotationY;
    public AnimationCurve sniperRecoilX;
    public AnimationCurve sniperRecoilY;
    public AnimationCurve sniperAccurateX;
    public AnimationCurve sniperAccurateY;
    //fire&run
    public Vector2 strafeRotationX;
    public Vector2 strafeRotationY;
    public AnimationCurve strafeRecoilX;
    public AnimationCurve strafeRecoilY;
    /// <summary>
    /// One-shot trigger. Setting it makes the next Update push shakeTime to every enabled action
    /// and then clear the flag.
    /// </summary>
    public bool startShake;
    public float idleFov = 30;
    public float idleTime = 0.2f;
    public float idleDistance = 10.0f;
    public float idleShake = 0.0f;
    public float idleShakePosition = 0.0f;
    //fire
    public float aimFov = 30;
    public float aimTime = 0.5f;
    public float aimShake = 0.0f;
    public float aimShakePosition = 0.0f;
    public float aimRecoilStep = 0.1f;
    public float aimRecoilScale = 0.5f;
    //scope
    public float sniperFov = 10;
    public float sniperTime = 0.2f;
    public float idleInTime = 0.25f;
    public float sniperOutTime = 0.05f;
    public float sniperShake = 0.0f;
    public float sniperShakePosition = 0.0f;
    public float sniperRecoilStep = 0.1f;
    public float sniperRecoilScale = 0.5f;
    public float sniperDistance = 0.1f;
    //fire&run
    public float strafeFov = 30;
    public float strafeTime = 0.5f;
    public float strafeShake = 0.0f;
    public float strafeShakePosition = 0.0f;
    public float strafeRecoilStep = 0.1f;
    public float strafeRecoilScale = 0.5f;
    public float shakeTime = 0f;
    /// <summary>
    /// Multiplier applied to every per-action shake and shakePosition. For example, aimShake 0.2
    /// with shakeScale 1.5 gives the aim action 0.3.
    /// </summary>
    public float shakeScale = 1f;

    /// <summary>
    /// Multiplier applied to every per-action rotateScale. With the defaults, strafe gets 42 × 1 =
    /// 42.
    /// </summary>
    public float allRotateScale =1f;
    public float idleRotateScale = 0.1f;
    public float idleRotateT = 0.5f;
    public float aimRotateScale = 0.1f;
    public float aimRotateT = 0.5f;
    public float sniperRotateScale = 0.1f;
    public float sniperRotateT = 0.5f;
    public float strafeRotateScale = 42f;
    public float strafeRotateT = 0.7f;
    public AnimationCurve crosshairCurve;
    public float crosshairTime =0.5f;

    public float changeLegTime = 0.4f;
    public float changeLegRotateTime = 0.3f;

    TweenStretchRelative tsr;
    IdleAction idleAction;
    MovingAction movingAction;
    AimAction aimAction;
    SniperAction sniperAction;
    StrafeAction strafeAction;

    /// <summary>
    /// Stays false until Reset runs, so Update does nothing before the action references below are
    /// filled in.
    /// </summary>
    bool update;

    public void Reset()
    {
        update = true;

        idleAction = GameObjectPool.Instance.FindComponent<IdleAction>("_CameraAction");
        // Several IdleAction-compatible components can sit on the same object. The loop keeps the
        // last one whose direct base class is not IdleAction, which skips any component that
        // derives straight from IdleAction. For example, with an IdleAction and a class X :
        // IdleAction both present, X is skipped and the plain IdleAction is kept. If none
        // qualifies, the FindComponent result stays.
        IdleAction[] actions = idleAction.gameObject.GetComponents<IdleAction>();
        for (int i = 0; i < actions.Length; i++)
        {
            if (actions[i].GetType().BaseType != typeof(IdleAction))
                idleAction = actions[i];
        }
        movingAction = GameObjectPool.Instance.FindComponent<MovingAction>("_CameraAction");
        aimAction = GameObjectPool.Instance.FindComponent<AimAction>("_CameraAction");
        sniperAction = GameObjectPool.Instance.FindComponent<SniperAction>("_CameraAction");
        strafeAction = GameObjectPool.Instance.FindComponent<StrafeAction>("_CameraAction");
        tsr = GameObjectPool.Instance.FindComponent<TweenStretchRelative>("crosshair");

        // Strafe starts as a copy of the aim settings, except strafeFov, which is forced to 55.
        // The AnimationCurve fields are classes, so strafe and aim now share the same curve
        // objects, and editing one curve changes both.
        strafeRotationX = aimRotationX;
        strafeRotationY = aimRotationY;
        strafeFov = 55;
        strafeTime = aimTime;
        strafeRecoilStep = aimRecoilStep;
        strafeRecoilScale = aimRecoilScale;
        strafeRecoilX = aimRecoilX;
        strafeRecoilY = aimRecoilY;
        strafeShake = aimShake;
        strafeShakePosition = aimShakePosition;
    }

    public override void Update()
    {
        if (update)
        {
            // The base update runs only once Reset has enabled updating.
            base.Update();

            if (startShake)
            {
                startShake = false;
                // Only actions that are enabled at this moment receive the new shakeTime, and the
                // trigger has already been cleared, so disabled actions miss this shake.
                if(idleAction.enabled)
                {
                    idleAction.shakeTime = shakeTime;
                }
                if(aimAction.enabled)
                {
                    aimAction.shakeTime = shakeTime;
                }
                if(sniperAction.enabled)
                {
                    sniperAction.shakeTime = shakeTime;
                }
                if(strafeAction.enabled)
                {
                    strafeAction.shakeTime = shakeTime;
                }
            }

            idleAction.eulerXRange = idleRotationX;
            idleAction.eulerYRange = idleRotationY;
            aimAction.eulerXRange = aimRotationX;
            aimAction.eulerYRange = aimRotationY;
            sniperAction.eulerXRange = sniperRotationX;
            sniperAction.eulerYRange = sniperRotationY;
            strafeAction.eulerXRange = strafeRotationX;
            strafeAction.eulerYRange = strafeRotationY;

            // Only idle, aim and sniper get enterTime, and only idle and sniper get distance.
            // Strafe keeps whatever those fields held before.
            idleAction.enterTime = idleTime;
            aimAction.enterTime = aimTime;
            sniperAction.enterTime = sniperTime;

            idleAction.distance = idleDistance;
            sniperAction.distance = sniperDistance;

            idleAction.shake = idleShake * shakeScale;
            aimAction.shake = aimShake * shakeScale;
            sniperAction.shake = sniperShake * shakeScale;
            strafeAction.shake = strafeShake * shakeScale;

            aimAction.recoilTimeStep = aimRecoilStep;
            aimAction.recoilTimeScale = aimRecoilScale;
            sniperAction.recoilTimeStep = sniperRecoilStep;
            sniperAction.recoilTimeScale = sniperRecoilScale;

            idleAction.shakePosition = idleShakePosition * shakeScale;
            aimAction.shakePosition = aimShakePosition * shakeScale;
            sniperAction.shakePosition = sniperShakePosition * shakeScale;
            strafeAction.shakePosition = strafeShakePosition * shakeScale;


            aimAction.recoilCurveX = aimRecoilX;
            aimAction.recoilCurveY = aimRecoilY;
            strafeAction.recoilCurveX = strafeRecoilX;
            strafeAction.recoilCurveY = strafeRecoilY;
            sniperAction.recoilCurveX = sniperRecoilX;
            sniperAction.recoilCurveY = sniperRecoilY;
            sniperAction.accurateCurveX = sniperAccurateX;
            sniperAction.accurateCurveY = sniperAccurateY;

            idleAction.cameraFov = idleFov;
            aimAction.cameraFov = aimFov;
            sniperAction.cameraFov = sniperFov;
            strafeAction.cameraFov = strafeFov;

            idleAction.rotateScale = idleRotateScale * allRotateScale;
            idleAction.rotateT = idleRotateT;
            aimAction.rotateScale = aimRotateScale * allRotateScale;
            aimAction.rotateT = aimRotateT;
            sniperAction.rotateScale = sniperRotateScale * allRotateScale;
            sniperAction.rotateT = sniperRotateT;
            strafeAction.rotateScale = strafeRotateScale * allRotateScale;
            strafeAction.rotateT = strafeRotateT;

            // The crosshair time goes both into a static on GameContext and into the crosshair
            // tween's duration, so both readers see the same value.
            GameContext.sCrosshairTime = crosshairTime;
            tsr.duration = crosshairTime;
            tsr.animationCurve = crosshairCurve;
        }
    }
}
