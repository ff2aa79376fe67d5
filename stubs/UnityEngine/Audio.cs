// Stand-in for Unity's AudioSource, ParticleSystem and Rigidbody: state only, nothing is heard, drawn or simulated.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public void Play() { }
		public void Pause() { }
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}
}
