/*
 * On Start, every ParticleSystem on this object or its children is set to 60 times normal playback
 * speed, with emission enabled and playing.
 */
using UnityEngine;

public class ParticleTimer : MonoBehaviour {
	
	private float startTime = 0;
	private float lastTime = 0;
	
	private ParticleSystem[] particleSystems;
	private ParticleSystem ps;
	private ParticleEmitter[] particleEmitters;
	private float playbackSpeed = 60;

	
	void Start () {
		particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();	
		ps = GetComponent<ParticleSystem>();
		if(particleSystems != null)
		{
			for(int i = 0; i < particleSystems.Length; i++)
			{
				ParticleSystem particleSystem = particleSystems[i];
				particleSystem.playbackSpeed = playbackSpeed;
				particleSystem.enableEmission = true;
				particleSystem.Play();
			}
		}
		if(ps != null)
		{
			ps.playbackSpeed = playbackSpeed;
			ps.enableEmission = true;
			ps.Play();
		}
		
		// Both fields hold real time since startup, which does not depend on Time.timeScale.
		startTime =  Time.realtimeSinceStartup;
		lastTime = Time.realtimeSinceStartup;
	}
}
