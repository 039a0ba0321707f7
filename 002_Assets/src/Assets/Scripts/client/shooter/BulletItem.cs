/*
 * Flies a short-lived fragment from a given point in a random direction under gravity, and
 * destroys it 1.5 seconds after launch. Nothing moves until Start(Vector3) sets the origin and the
 * started flag. After that, Update recomputes the position from total elapsed game time instead of
 * stepping it frame by frame.
 */
using UnityEngine;
using System;
using Jalrinor.Res;
using Jalrinor.Cs;
public class BulletItem : AbsItem
{
    public Vector3 origPosition;
    public Vector3 currentPosition;
    public Vector3 velocity;
    public bool started = false;
    public float currentTime;
    public float velocityScale = 5;
    public float gravity = -9.8f;
    
    void Start()
    {
    }
    
    public void Start(Vector3 origPosition){
    	this.origPosition = origPosition;
    	velocity = UnityEngine.Random.onUnitSphere * velocityScale;
        currentTime = 0f;
        started = true;
    	SingletonScript<Handler>.Instance.HandleDelay(message=>{
			UnityEngine.Object.Destroy(gameObject);
		}, 1.5f);
		
		selfTransform.rotation = UnityEngine.Random.rotation;
    }

    void Update()
    {
        if(started){
            currentTime += SingletonScript<GameManager>.Instance.DeltaTimeGame;

            currentPosition = origPosition + velocity * currentTime;
            // This is the closed-form ballistic drop: with gravity -9.8 at t = 1, y sits 4.9 below
            // the straight-line path.
            currentPosition.y += 0.5f * gravity * currentTime * currentTime;
            
            selfTransform.position = currentPosition;
        }
    }
}
