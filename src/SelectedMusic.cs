/*
 * Plays the selection scene's background clip through the object's AudioSource while the shared
 * sound switch is on, and stops it on request.
 */
using UnityEngine;

public class SelectedMusic : MonoBehaviour {

	public AudioClip Sele_bg;

	public static SelectedMusic instance_s;

	void Awake () {
		instance_s = this;
		audio.volume=1;
	}

	public void SeleBg_sound()
	{
		if(!SoundsManager.isSoundPlay)
			return;

		audio.clip = Sele_bg;
		audio.Play ();
	}

	public void SeleBg_sound_STOP()
	{
		if (audio.isPlaying) {
			audio.Stop();
		}
	}
}
