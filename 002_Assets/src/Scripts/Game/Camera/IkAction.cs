/*
 * Camera action that switches FollowTarget, IkRotation and DummyLookAt on in Enter and off in
 * Exit, then hands Exit's messages to the next action's Enter. While it runs, Update keeps
 * DummyLookAt aimed at whatever the screen-centre ray hits.
 */
using System.Collections;
using UnityEngine;

public class IkAction : MonoBehaviour, ICameraAction, ICameraRotate
{
    public FollowTarget followTarget;

    public IkRotation ikRotation;

    public DummyLookAt dummyLookAt;

    public bool lookAt;

    void Update()
    {
        RaycastHit hit;
        hit = new RaycastHit();
        if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector2(Screen.width / 2.0f, Screen.height / 2.0f)), out hit, 9999f))
        {
            var target = hit.point;
            // Hits within 5 units are ignored, which leaves the last far target in place.
            if (hit.distance > 5f) dummyLookAt.target = target;
        }
    }

    public void Refresh()
    {
    }

    public void Enter(ICameraAction lastAction, params object[] messages)
    {
        if (messages != null && messages.Length > 0)
        {
            // The first message is cast to Vector3. The coroutine then re-aims ikRotation every
            // frame, overriding Rotate input, until Exit clears lookAt.
            StartCoroutine(LookAt((Vector3)messages[0]));
        }

        followTarget.enabled = true;
        ikRotation.enabled = true;
        dummyLookAt.enabled = true;
    }

    public void Exit(ICameraAction nextAction, params object[] messages)
    {
        followTarget.enabled = false;
        ikRotation.enabled = false;
        dummyLookAt.enabled = false;

        lookAt = false;

        if (nextAction != null) nextAction.Enter(this, messages);
    }

    public void Rotate(Vector3 offset, float t)
    {
        ikRotation.euler = Vector3.Lerp(ikRotation.euler, ikRotation.euler + offset, t);
    }
    IEnumerator LookAt(Vector3 target)
    {
        lookAt = true;

        while(lookAt)
        {
            var euler = ikRotation.CalcEuler(target);
            ikRotation.euler = euler;
            yield return null;
        }
    }
}
