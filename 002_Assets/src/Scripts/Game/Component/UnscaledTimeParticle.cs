/*
 * Freezes the game in Awake by setting Time.timeScale to 0. While frozen, Update advances the
 * particle system by real elapsed time until its start lifetime plus 0.02 seconds is used up.
 */
using UnityEngine;

public class UnscaledTimeParticle : MonoBehaviour {
	
	private float playTime;
	private float lastTime;
	
	void Awake()
	{
		lastTime = Time.realtimeSinceStartup;
		Time.timeScale = 0;
		PlayOnce();
	}
	
	void Update () 
	{
		if(Time.timeScale <= 0.01f && playTime > 0)
		{
			float delta = Time.realtimeSinceStartup - lastTime;
			playTime -= delta;
			particleSystem.Simulate(delta, false);
		}
		lastTime = Time.realtimeSinceStartup;
	}
	
	public void Play()
	{
		
	}
	
	public void PlayOnce()
	{
		if(Time.timeScale != 0)
		{
			particleSystem.Play();
		}
		else
		{
			playTime = particleSystem.startLifetime + 0.02f;																						
		}
	}

}
