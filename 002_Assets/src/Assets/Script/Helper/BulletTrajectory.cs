/*
 * Moves a bullet trail along its velocity every frame once isStarted is set, and reports its end
 * to subscribers. In Start it registers itself with every child CollisionWrapper. A trigger hit on
 * an AbsItem of another camp sends a Hitted message to GameManager and ends the trail, while a
 * solid collision only ends it. The trail also ends once it passes target. Subscribers get the
 * GameObject both when the trail ends and again from OnDestroy.
 */
using UnityEngine;
using Jalrinor.Cs;

public class BulletTrajectory : Up2Camera, CollisionWrapper.ICollisionHandler
{
    public delegate void OnBulletTrajectoryDestroy(GameObject go);

    public float length = 5;

    public Transform headTran;
    public Transform tailTran;

    public AbsItem source;

    /// <summary>
    /// Local-space velocity, turned by the object's rotation each frame.
    /// </summary>
    public Vector3 velocity;

    public bool isStarted = false;

    private OnBulletTrajectoryDestroy bulletTrajectoryDestroyHandler;
    public event OnBulletTrajectoryDestroy onBulletTrajectoryDestroy
    {
        add
        {
            bulletTrajectoryDestroyHandler += value;
        }
        remove
        {
            bulletTrajectoryDestroyHandler -= value;
        }
    }

    void CollisionWrapper.ICollisionHandler.OnWrapperCollisionEnter(CollisionWrapper wrapper, Collision collision)
    {
        var item = collision.gameObject.GetComponent<AbsItem>();
        if (item != null)
        {
            // source must be set before any collision, because its camp decides whether a hit
            // counts. Items of the same camp are passed through.
            if (item.camp != source.camp)
            {
                this.BulletTrajectoryDestroy();
            }
        }
    }

    void CollisionWrapper.ICollisionHandler.OnWrapperTriggerEnter(CollisionWrapper wrapper, Collider other)
    {
        var item = other.GetComponent<AbsItem>();
        if (item != null)
        {
            if (item.camp != source.camp)
            {
                SingletonScript<GameManager>.Instance.Handle(source, item, Jalrinor.Shooter.Messages.MessageType.Hitted);

                this.BulletTrajectoryDestroy();
            }
        }
    }

    public override void Start()
    {
        base.Start();

        var items = this.GetComponentsInChildren<CollisionWrapper>();
        foreach (var item in items)
        {
            item.collisionHandler = this;
        }

        // Replaces the inspector default with the real head-to-tail distance.
        length = Vector3.Distance(headTran.position, tailTran.position);
    }

    public override void Update()
    {
        if (isStarted)
        {
            selfTransform.position += selfTransform.rotation * velocity * Time.deltaTime;

            // A dot product of zero or less means target is no longer ahead. Moving +z at 10 with
            // target z=5 and position z=6 gives -1 × 10 = -10, so the trail ends.
            if (Vector3.Dot(target - selfTransform.position, selfTransform.rotation * velocity) <= 0)
            {
                this.BulletTrajectoryDestroy();
            }
        }
    }

    public virtual void OnDestroy()
    {
        if (bulletTrajectoryDestroyHandler != null)
        {
            bulletTrajectoryDestroyHandler(gameObject);
        }
    }

    public void BulletTrajectoryDestroy()
    {
        // Stopping movement first means Update will not end the trail again on later frames.
        isStarted = false;
        if (bulletTrajectoryDestroyHandler != null)
        {
            bulletTrajectoryDestroyHandler(gameObject);
        }
    }
}
