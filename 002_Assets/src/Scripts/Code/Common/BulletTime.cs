/*
 * Plays a slow-motion bullet-cam shot. A bullet transform and a follow camera move along a
 * scripted path from a start pose to a hit point, and callbacks fire along the way. The
 * weapon-based ShootC reads the player camera pose at the end of a frame and passes it to the
 * pose-based ShootC. For a SniperAction the bullet starts at that camera pose; otherwise it starts
 * at the weapon's fire position. The pose-based routine runs four phases timed with
 * Time.realtimeSinceStartup, so their lengths do not depend on Time.timeScale. onStart fires
 * first, onHit fires after the last phase, and onEnd is deferred through the Handler singleton.
 */
using UnityEngine;
using System;
using System.Collections;

public class BulletTime : MonoBehaviour
{
    /// <summary>
    /// Moved and rolled along the path; TrailRenderers among its children are switched on once the
    /// flight begins.
    /// </summary>
    public Transform bulletTrans;
    public Transform cameraWrapper;

    public Transform particleTrans;
    public Camera followCamera;

    /// <summary>
    /// Field of view the follow camera is lerped to during the first phase.
    /// </summary>
    public float cameraFov;

    /// <summary>
    /// Switched on only when showParticle is true; nothing in this class switches them off.
    /// </summary>
    public ParticleTimer[] particleTimers;

    public MotionBlur motionBlur;

    public void Shoot(AbsWeapon weapon, Vector3 bulletEndPosition, Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime)
    {
        // Runs as a coroutine on this component, so it stops if the component's GameObject is
        // disabled or destroyed.
        StartCoroutine(ShootC(weapon, bulletEndPosition, onStart, onHit, onEnd, hitTime));
    }

    public IEnumerator ShootC(AbsWeapon weapon, Vector3 bulletEndPosition, Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime)
    {
        // In the sniper branch the bullet starts at the camera pose and particles are off;
        // otherwise the bullet starts at the muzzle, while the camera still starts at the player
        // camera pose.
        if (Jalrinor.Cs.SingletonScript<CameraAction>.Instance.currentAction is SniperAction)
        {
            Transform bulletStartTrans;
            Vector3 bulletStartPosition;
            Quaternion bulletStartRotation;

            bulletStartTrans = GameObjectPool.Instance.FindComponent<Transform>("PlayerCamera");
            // Copies the player camera's field of view so the follow camera starts with a matching
            // view.
            followCamera.fov = bulletStartTrans.GetComponent<Camera>().fov;

            // Waiting until the end of the frame means the pose read below reflects this frame's
            // final camera movement.
            yield return new WaitForEndOfFrame();

            bulletStartPosition = bulletStartTrans.position;
            bulletStartRotation = bulletStartTrans.rotation;

            // Starts a separate coroutine instead of yielding it, so this outer coroutine ends
            // right away.
            StartCoroutine(ShootC(bulletStartPosition, bulletStartRotation, bulletStartPosition, bulletStartRotation, bulletEndPosition, onStart, onHit, onEnd, hitTime, false));
        }
        else
        {
            Transform bulletStartTrans;
            Vector3 bulletStartPosition;
            Quaternion bulletStartRotation;

            bulletStartTrans = GameObjectPool.Instance.FindComponent<Transform>("PlayerCamera");
            followCamera.fov = bulletStartTrans.GetComponent<Camera>().fov;

            yield return new WaitForEndOfFrame();

            bulletStartPosition = bulletStartTrans.position;
            bulletStartRotation = bulletStartTrans.rotation;

            StartCoroutine(ShootC(weapon.firePosition.transform.position, weapon.firePosition.transform.rotation, bulletStartPosition, bulletStartRotation, bulletEndPosition, onStart, onHit, onEnd, hitTime, true));
        }
    }

    public void Shoot(Vector3 bulletStartPosition, Quaternion bulletStartRotation, Vector3 cameraStartPosition, Quaternion cameraStartRotation, Vector3 bulletEndPosition, Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime, bool showParticle = true)
    {
        StartCoroutine(ShootC(bulletStartPosition, bulletStartRotation, cameraStartPosition, cameraStartRotation, bulletEndPosition, onStart, onHit, onEnd, hitTime, showParticle));
    }

    public IEnumerator ShootC(Vector3 bulletStartPosition, Quaternion bulletStartRotation, Vector3 cameraStartPosition, Quaternion cameraStartRotation, Vector3 bulletEndPosition, Action<BulletTime> onStart, Action<BulletTime> onHit, Action<BulletTime> onEnd, float hitTime, bool showParticle = true)
    {
        // onStart may be null; it runs before anything is positioned.
        if (onStart != null)
        {
            onStart(this);
        }

        if (showParticle)
        {
            for (int i = 0; i < particleTimers.Length; i++)
            {
                particleTimers[i].enabled = true;
            }
           
        }

        yield return null;

        bulletTrans.position = bulletStartPosition;
        bulletTrans.rotation = bulletStartRotation;

        // tempTrans holds the camera's target pose for the first phase. tempTrans1 is parented to
        // the bullet so that the camera's position can be read in bullet-local space. Both are
        // destroyed after the last phase.
        var tempTrans = new GameObject("tmpCamera").transform;
        var tempTrans1 = new GameObject("tmpCamera1").transform;

        var cameraTrans = followCamera.transform;
        cameraTrans.position = cameraStartPosition;
        cameraTrans.rotation = cameraStartRotation;

        tempTrans1.position = cameraStartPosition;
        tempTrans1.rotation = cameraStartRotation;
        tempTrans1.parent = bulletTrans;

        var startFov = followCamera.fov;

        float startTime = Time.realtimeSinceStartup;
        float currentTime = startTime;

        float bulletLength = Vector3.Distance(bulletStartPosition, bulletEndPosition);

        // Multiplies every phase length; with 1 the phases last 2, 2, 0.07 and 0.2 seconds, 4.27
        // seconds in all.
        float startEndTimeScale = 1;

        float fovTime = 2 * startEndTimeScale;
        float toEndTime = 2 * startEndTimeScale;
        float hitMarkerTime = 0.07f * startEndTimeScale;
        float endTime = 0.2f * startEndTimeScale;

        // Example: a bulletLength of 100 gives an offset of 1 to 2 and a length of 30 to 50, so
        // the slow segment ends 31 to 52 units ahead of the start.
        float startPositionOffset = UnityEngine.Random.Range(0.01f * bulletLength, 0.02f * bulletLength);

        float length = UnityEngine.Random.Range(0.3f * bulletLength, 0.5f * bulletLength);

        var startHitPosition = bulletStartPosition + bulletStartRotation * new Vector3(0f, 0f, startPositionOffset);
        // bulletTrans still holds the start pose set just above, so this is measured from the
        // bullet's start.
        var endHitPosition = bulletTrans.position + bulletTrans.rotation * new Vector3(0f, 0f, startPositionOffset) + bulletTrans.rotation * new Vector3(0f, 0f, length);

        followCamera.enabled = true;
        // The camera's sideways offset takes the sign opposite to the camera's local x relative to
        // the bullet. The offset is also slightly above the bullet and behind it, since z is
        // negative.
        var x = tempTrans1.localPosition.x < 0 ? UnityEngine.Random.Range(0.02f, 0.05f) : UnityEngine.Random.Range(-0.02f, -0.05f);
        var y = UnityEngine.Random.Range(0.02f, 0.05f);
        var z = UnityEngine.Random.Range(-0.05f, -0.15f);

        tempTrans.position = bulletTrans.position + bulletTrans.rotation * new Vector3(x, y, z);
        tempTrans.rotation = cameraTrans.rotation;
        // Aims at the point the bullet reaches at the end of the first phase.
        tempTrans.LookAt(bulletTrans.position + bulletTrans.rotation * new Vector3(0f, 0f, startPositionOffset));
        bulletTrans.position = bulletStartPosition;
        bulletTrans.rotation = bulletStartRotation;
        particleTrans.position = bulletStartPosition;
        particleTrans.rotation = bulletStartRotation;
        cameraTrans.position = cameraStartPosition;
        cameraTrans.rotation = cameraStartRotation;

        yield return null;

        // The frame yield above leaves the bullet at its start pose before its trails are switched
        // on.
        var trails = bulletTrans.GetComponentsInChildren<TrailRenderer>();
        for (int i = 0; i < trails.Length; i++)
        {
            trails[i].enabled = true;
        }

        // Each frame adds elapsed phase seconds times these scales to the bullet's roll, so the
        // spin speeds up as a phase goes on.
        var fovTmpScale = 6f;
        var xTmpScale = 12f;
        var rotateScale = 180f;
        
        motionBlur.enabled = true;

        // Phase one zooms the field of view and moves the camera to tempTrans while the bullet
        // creeps forward startPositionOffset. The time is read after each step, so the last step
        // has t at most 1.
        while (currentTime <= startTime + fovTime)
        {
            float time = currentTime - startTime;
            followCamera.fov = Mathf.Lerp(startFov, cameraFov, time / fovTime);
            bulletTrans.position = bulletStartPosition + bulletStartRotation * new Vector3(0f, 0f, time / fovTime * startPositionOffset);

            var localEuler = bulletTrans.localEulerAngles;
            localEuler.z += time * fovTmpScale;
            bulletTrans.localEulerAngles = localEuler;

            cameraTrans.position = Vector3.Lerp(cameraStartPosition, tempTrans.position, time / fovTime);
            cameraTrans.rotation = Quaternion.Lerp(cameraStartRotation, tempTrans.rotation, time / fovTime);

            currentTime = Time.realtimeSinceStartup;

            yield return null;
        }

        var cameraPosition = cameraTrans.position;
        tempTrans1.position = cameraTrans.position;
        tempTrans1.rotation = cameraTrans.rotation;
        tempTrans1.parent = bulletTrans;
        // Picks a camera goal near endHitPosition from random multiples of the camera's
        // bullet-local offset.
        var tempTrans1Position = endHitPosition + bulletStartRotation * new Vector3(UnityEngine.Random.Range(tempTrans1.localPosition.x, tempTrans1.localPosition.x * 3), UnityEngine.Random.Range(0, tempTrans1.localPosition.y / 3), UnityEngine.Random.Range(0, tempTrans1.localPosition.z / 3));

        // Phase two moves the bullet from startHitPosition to endHitPosition, drifts the camera,
        // and keeps the camera looking at the bullet.
        while (currentTime <= startTime + fovTime + toEndTime)
        {
            float time = currentTime - fovTime - startTime;
            bulletTrans.position = Vector3.Lerp(startHitPosition, endHitPosition, time / toEndTime);

            var localEuler = bulletTrans.localEulerAngles;
            localEuler.z += time * xTmpScale;
            bulletTrans.localEulerAngles = localEuler;

            cameraTrans.position = Vector3.Lerp(cameraPosition, tempTrans1Position, time / toEndTime);

            cameraTrans.LookAt(bulletTrans.position);

            currentTime = Time.realtimeSinceStartup;

            yield return null;
        }

        // Phase three is a short hold in which nothing moves.
        while (currentTime <= startTime + fovTime + toEndTime + hitMarkerTime)
        {
            currentTime = Time.realtimeSinceStartup;

            yield return null;
        }

        // Reuses tempTrans to find the rotation that looks from the current camera position to the
        // final target.
        tempTrans.position = cameraTrans.position;
        tempTrans.rotation = cameraTrans.rotation;
        tempTrans.LookAt(bulletEndPosition);
        var cameraRotation = cameraTrans.rotation;

        // Phase four covers the rest of the distance to bulletEndPosition, spinning fast while the
        // camera turns toward the target.
        while (currentTime <= startTime + fovTime + toEndTime + hitMarkerTime + endTime)
        {
            float time = currentTime - fovTime - toEndTime - startTime - hitMarkerTime;
            bulletTrans.position = Vector3.Lerp(endHitPosition, bulletEndPosition, time / endTime);

            var localEuler = bulletTrans.localEulerAngles;
            localEuler.z += time * rotateScale;
            bulletTrans.localEulerAngles = localEuler;

            cameraTrans.rotation = Quaternion.Lerp(cameraRotation, tempTrans.rotation, time / endTime);

            currentTime = Time.realtimeSinceStartup;

            yield return null;
        }

        Destroy(tempTrans.gameObject);
        Destroy(tempTrans1.gameObject);

        motionBlur.enabled = false;

        if (onHit != null)
        {
            onHit(this);
        }

        yield return null;

        // onEnd is passed to Handler's HandleDelay with hitTime; the message argument is ignored.
        Jalrinor.Cs.SingletonScript<Handler>.Instance.HandleDelay(message =>
        {
            if (onEnd != null)
            {
                onEnd(this);
            }
        },
        hitTime);
    }
}
