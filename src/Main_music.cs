using UnityEngine;

public class Main_music : MonoBehaviour {

	public AudioClip Main_bg;

	public static Main_music instance_m;
	// Use this for initialization
	void Awake () {
		// Set in Awake, so that every other object's Start finds this scene's instance.
		instance_m = this;
		audio.volume=1;
	}
	

	public void MainBg_sound()
	{
		// Does nothing when sound is turned off globally.
		if(!SoundsManager.isSoundPlay)
			return;

		audio.clip = Main_bg;
		audio.Play ();
	}

	public void MainBg_sound_STOP()
	{
		if (audio.isPlaying) {
							audio.Stop();
				}
	}
}
