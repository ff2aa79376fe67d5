/*
 * Plays looping background music and a click sound through AudioSource components that it adds to
 * its own game object when first needed. It also keeps a particle emitter in step with whether the
 * music is on. Start sets the static INSTANCE and builds the music source. playMenu and stopMenu
 * switch the music, store the choice under back_sound in PlayerPrefs and set Library.sound.
 */
using UnityEngine;
public class SoundClass : MonoBehaviour
{
	
	private AudioSource fryingEngine;
	private bool frying = false;
	
	private AudioSource dropEngine;
	private AudioSource menuEngine;
	
	
	
	public ParticleSystem soundEmiter;
	
	public static SoundClass INSTANCE;
	
	
	public void Start() {
		
		
		
		INSTANCE = this;
		soundEmiter.Pause();
		
		// Only builds the music source if none exists yet; playMenu repeats this setup, so either
		// method can run first.
		if(!menuEngine) {
			
			menuEngine = gameObject.AddComponent<AudioSource>();
			menuEngine.playOnAwake = true;
			menuEngine.clip  = (AudioClip)Core.Load("Audio/musician-anitroubles-animinimals");
			
			
			menuEngine.volume = 0.5f;
			menuEngine.loop = true;
			
			if(Library.sound) {
				menuEngine.Play();
		soundEmiter.emissionRate = 0.5f;
		soundEmiter.Play();


			} else {
				soundEmiter.emissionRate = 0;
			}
			
		
			
		}
		
		
		
		
		
	}
	
	public void playDrop() {
		// Creates the click source on the first call and reuses it for every later call.
		if(!dropEngine)        {
			dropEngine = gameObject.AddComponent<AudioSource>();
			dropEngine.playOnAwake = false;
			dropEngine.clip  = (AudioClip)Core.Load("Audio/click");
			dropEngine.volume = 0.25f;
		}
		dropEngine.Play();
	}
	
	public void playMenu() {
		if(!menuEngine)        {
			
			
			menuEngine = gameObject.AddComponent<AudioSource>();
			menuEngine.playOnAwake = false;
			menuEngine.clip  = (AudioClip)Core.Load("Audio/musician-anitroubles-animinimals");
			
			
			menuEngine.volume = 0.5f;
			menuEngine.loop = true;
		}
		
		// Skips restarting music that is already playing, but Library.sound is set true either
		// way.
		if(menuEngine.isPlaying == false) {
			PlayerPrefs.SetString("back_sound","ON");
			menuEngine.Play();
		soundEmiter.emissionRate = 0.5f;
		soundEmiter.Play();

		}
		Library.sound = true;
	}
	
	public void stopMenu() {
		if(menuEngine) {
			PlayerPrefs.SetString("back_sound","OFF");
			menuEngine.Pause();
		soundEmiter.emissionRate = 0;

			
		}
		Library.sound = false;
	}
	
	
	
	
}
