/*
 * Gives the race four sounds, each on its own AudioSource made in Awake from the clip fields, so
 * those fields must be set before Awake. The run and acceleration starters skip a source that is
 * already playing, while the coin and countdown sounds restart each time. All starters stay silent
 * while isSoundPlay is false. The stop calls work either way.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour {

	public AudioClip Run_sound;
	public AudioClip Acc_sound;
	public AudioClip Coin_sound;
	public AudioClip Ready_sound;

	public static SoundsManager instance;
	// The sound switch of every scene.
	public static bool isSoundPlay = true;

	// Each sound has its own source, so the engine and acceleration loops play together.
	private AudioSource run, acc, coin, ready;

	void Awake () {
		instance = this;
		run = addSource(Run_sound);
		acc = addSource(Acc_sound);
		coin = addSource(Coin_sound);
		ready = addSource(Ready_sound);
	}

	AudioSource addSource(AudioClip clip) {
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.clip = clip;
		source.volume = 1;
		return source;
	}

	void playLoop(AudioSource source) {
		if (isSoundPlay && !source.isPlaying)
			source.Play();
	}

	void playOnce(AudioSource source) {
		if (isSoundPlay)
			source.Play();
	}

	public void Run_Sound() {
		playLoop(run);
	}

	public void Run_Sound_STOP() {
		run.Stop();
	}

	public void AccSounds() {
		playLoop(acc);
	}

	public void AccSounds_STOP() {
		acc.Stop();
	}

	public void getCoinSounds() {
		playOnce(coin);
	}

	public void Ready_321_Sound() {
		playOnce(ready);
	}

	public void All_Stop() {
		run.Stop();
		acc.Stop();
		coin.Stop();
		ready.Stop();
	}
}
