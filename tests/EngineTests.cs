/*
 * Drives engine components through real frames and checks what they produce: where an IK action
 * aims, how a director's yaw is clamped against its target, and how a nav agent walks. Each test
 * builds objects with Put, steps the scene with the inherited Frames, then asserts within small
 * tolerances.
 */
using UnityEngine;
using Xunit;

public class EngineTests : Scene
{
    /// <summary>
    /// Creates an object named name at position at, adds T and returns that component, so callers
    /// can adjust either it or its transform.
    /// </summary>
    static T Put<T>(string name, Vector3 at) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.position = at;
        return go.AddComponent<T>();
    }

    [Fact]
    public void IkActionAimsAtTheNearestLiveColliderAlongTheCameraForward()
    {
        Camera cam = Put<Camera>("cam", new Vector3(0, 1, 0));
        cam.tag = "MainCamera";
        cam.transform.rotation = Quaternion.Euler(0, 90, 0);
        // The next three colliders sit on the camera's line of sight but are each excluded a
        // different way: a disabled component, an inactive object, and layer 2, Unity's Ignore
        // Raycast layer.
        Put<BoxCollider>("off", new Vector3(8, 1, 0)).enabled = false;
        Put<SphereCollider>("inactive", new Vector3(10, 1, 0)).gameObject.SetActive(false);
        Put<SphereCollider>("ignored", new Vector3(12, 1, 0)).gameObject.layer = 2;
        BoxCollider wall = Put<BoxCollider>("wall", new Vector3(20, 1, 0));
        wall.size = new Vector3(2, 2, 2);
        // Turned 45 degrees, the 2-unit box points a corner at the camera, so the ray hits at its
        // half-diagonal: 20 − √2 ≈ 18.586, as the first assertion expects.
        wall.transform.rotation = Quaternion.Euler(0, 45, 0);
        Put<SphereCollider>("far", new Vector3(30, 1, 0));
        IkAction ik = Put<IkAction>("ik", Vector3.zero);
        ik.dummyLookAt = Put<DummyLookAt>("look", new Vector3(0, 50, 0));
        ik.dummyLookAt.enabled = false;
        Frames(1);
        Assert.InRange(Vector3.Distance(new Vector3(20 - Mathf.Sqrt(2), 1, 0), ik.dummyLookAt.target), 0f, 1e-3f);
        Assert.InRange(Vector3.Distance(cam.transform.forward, MathUtils.forwardAxis(cam.transform.rotation)), 0f, 1e-5f);
    }

    [Fact]
    public void OffsetDirectorKeepsItsTurnFromTheTargetWithinItsRanges()
    {
        OffsetDirector director = Put<OffsetDirector>("director", new Vector3(0, 0, -5));
        director.targetTransform = new GameObject("target").transform;
        director.targetTransform.rotation = Quaternion.Euler(0, 90, 0);
        director.transform.rotation = Quaternion.Euler(0, 120, 0);
        Frames(1);
        Assert.Equal(120f, director.transform.eulerAngles.y, 1);
        // The 30° turn from the target's 90° first stands; narrowed to 0..10, it is expected to
        // clamp to 90 + 10 = 100.
        director.rotationYRange = new Vector2(0, 10);
        Frames(1);
        Assert.Equal(100f, director.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void NavMeshAgentWalksToItsDestinationAtItsSpeed()
    {
        NavMeshAgent agent = Put<NavMeshAgent>("soldier", Vector3.zero);
        agent.speed = 2f;
        Frames(1);
        agent.SetDestination(new Vector3(0, 0, -4));
        Frames(30);
        // At 2 units per second, 2 of the 4 units remaining after 30 frames means the test takes
        // 30 frames as one second; yaw 180 faces −z.
        Assert.InRange(agent.remainingDistance, 1.9f, 2.1f);
        Assert.Equal(180f, agent.transform.eulerAngles.y, 1);
        Frames(31);
        Assert.Equal(0f, agent.remainingDistance);
        Assert.Equal(new Vector3(0, 0, -4), agent.transform.position);
    }
}
