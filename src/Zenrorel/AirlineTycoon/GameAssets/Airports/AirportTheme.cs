/*
 * Holds a themed decoration set whose ground cloud particles run only while it is shown. Show and
 * Hide toggle the particles with the object, and FadeIn cuts the live clouds to a 0.3 lifetime in
 * the same way as AirportTemplate.
 */
using Zendenor.Core;
using UnityEngine;

namespace Zenrorel.AirlineTycoon.GameAssets.Airports {
	public class AirportTheme : ZendenorBaseMonoBehaviour {
		public ParticleSystem groundClouds;
		
		public void FadeIn() {
			FadeParticles(groundClouds);
		}

		public void FadeOut() {
		}

		public void Show() {
			groundClouds.Play();
			gameObject.SetActive(true);
		}

		public void Hide() {
			groundClouds.Stop();
			gameObject.SetActive(false);
		}

		void FadeParticles(ParticleSystem system) {
			var particles = new ParticleSystem.Particle[system.maxParticles];
			var aliveParticles = system.GetParticles(particles);
			
			for (var i = 0; i < particles.Length; i++) {
				particles[i].lifetime = 0.3f;
			}
			
			system.SetParticles(particles, aliveParticles);
		}
	}
}
