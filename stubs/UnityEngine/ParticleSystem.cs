// Stand-in for the Unity engine (UnityEngine.ParticleSystem): plays nothing and never has live particles.
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public struct Particle
		{
			public float lifetime { get; set; }
		}

		public bool isPlaying { get; private set; }

		public int maxParticles
		{
			get { return 1000; }
		}

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public int GetParticles(Particle[] particles)
		{
			return 0;
		}

		public void SetParticles(Particle[] particles, int size)
		{
		}
	}
}
