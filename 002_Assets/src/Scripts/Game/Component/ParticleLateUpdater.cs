/*
 * Each LateUpdate, moves every live particle of the attached ParticleSystem onto this object's
 * position, pinning the particles to it.
 */
using UnityEngine; 

public class ParticleLateUpdater : MonoBehaviour {
	void LateUpdate() {
		
		ParticleSystem.Particle[] particles;
		particles = new ParticleSystem.Particle[particleSystem.particleCount + 1];
		
		int count = particleSystem.GetParticles(particles);
		
		for(int i = 0; i < count; i++) {
			particles[i].position = transform.position;
		}
		particleSystem.SetParticles(particles, count);
	}
}
