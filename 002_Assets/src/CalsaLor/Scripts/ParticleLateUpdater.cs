using UnityEngine; 

public class ParticleLateUpdater : MonoBehaviour {
	void LateUpdate() {
		
		ParticleSystem.Particle[] particles;
		particles = new ParticleSystem.Particle[particleSystem.particleCount + 1];
		
		int num = particleSystem.GetParticles(particles);
		
		for(int i = 0; i < num; i++) {
			particles[i].position = transform.position;
		}
		particleSystem.SetParticles(particles, num);
	}
}
