/*
 * Moves a projectile from srcPosition to dstPosition and then explodes it. Use works out the
 * flight time from the horizontal distance and velocity.z, and it starts the child particle
 * emitters. Each frame, Update steps the transform along the straight line and keeps the emitters
 * on it. Update also counts up to explodeTime, then Explode reports to GameManager and destroys
 * the object. Both positions must be set before Use is called.
 */
using UnityEngine;
using Jalrinor.Shooter.Skills;

public class RpgItem : AbsSkillItem
{
    public float radius = 10;
    public bool started = false;
    public Vector3 srcPosition;
    public Vector3 dstPosition;
    private ParticleEmitter[] smogs;
    
    public Vector3 velocity = new Vector3(0, 19.6f, 10);
    public float currentTime;
    public float totalTime = 2f;
    public float gravity = 9.8f;
	public float explodeTime = 8f;
    public float currentExplodeTime;
    
    private Vector3 tempPosition = Vector3.zero;
    
    public override void Use(ISkillUser user)
    {
        AbsItem item = user as AbsItem;
        camp = item.camp;
        
    	started = true;
    	
        // Flight time is the horizontal distance divided by horizontal speed. For example, points
        // 20 apart in x,z with velocity.z 10 give 2 seconds.
        totalTime = Vector2.Distance(new Vector2(srcPosition.x, srcPosition.z), new Vector2(dstPosition.x, dstPosition.z)) / velocity.z; 
        // Because the explosion timer equals the flight time, the blast happens on arrival.
        explodeTime = totalTime;
        currentTime = 0;
        currentExplodeTime = 0;
        // The guard skips the division when the source and destination share x and z.
        if(totalTime > 0)
        	velocity.y = (dstPosition.y - srcPosition.y + 0.5f * gravity * Mathf.Pow (totalTime, 2)) / totalTime;	
        
        smogs = GetComponentsInChildren<ParticleEmitter>();
        foreach(ParticleEmitter smog in smogs){
        	smog.gameObject.transform.position = transform.position;
        	smog.emit = true;
        }
        foreach(ParticleRenderer particle in GetComponentsInChildren<ParticleRenderer>()){
        	particle.enabled = true;
        }
    }
    
    public override void Awake()
    {
        base.Awake();
        selfTransform = transform;
    }
    
    void Update()
    {
    	// The <= test lets one extra frame run with the fraction at or above 1. Lerp clamps that
    	// fraction, so the item settles exactly on dstPosition.
    	if (started && currentTime <= totalTime){
			Moving();
		}

		if(started){
			currentExplodeTime += SingletonScript<GameManager>.Instance.DeltaTime;
            if(currentExplodeTime > explodeTime){
                Explode();
            }
            if(smogs != null){
            	foreach(ParticleEmitter smog in smogs){
            		if(smog != null){
				        smog.gameObject.transform.position = transform.position;
			        }
            	}
			}
		}
    }
    
    void Moving()
    {
        // Fraction of the flight elapsed. For example, 1s of a 2s flight gives 0.5, the midpoint.
        float time = currentTime / totalTime;
        tempPosition.x = Mathf.Lerp(srcPosition.x, dstPosition.x, time);
        tempPosition.z = Mathf.Lerp(srcPosition.z, dstPosition.z, time);
        tempPosition.y = Mathf.Lerp(srcPosition.y, dstPosition.y, time);
       
        selfTransform.position = tempPosition;
        selfTransform.LookAt(dstPosition);
       
        currentTime += SingletonScript<GameManager>.Instance.DeltaTime;
    }
    
    void Explode()
    {
    	// Clearing started stops any further Update work before the object is destroyed.
    	started = false;
        SingletonScript<GameManager>.Instance.RpgExplode(this);
        GameObject.Destroy(gameObject);
    }
}
