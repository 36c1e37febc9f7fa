using UnityEngine;

/// <summary>
/// On "soundMaster": the menu music and the wolf's howl. The sound setting mutes the howl.
/// </summary>
public class BGSound : MonoBehaviour {
	public AudioSource music;
	public AudioSource howl;

	public void bgPlay() {
		music.Play();
	}
	public void bgStop() {
		music.Stop();
	}
	public void soundPlay() {
		howl.mute = false;
	}
	public void soundStop() {
		howl.mute = true;
	}
	public void wolfHowling() {
		howl.Play();
	}
	public void wolfHowlingStop() {
		howl.Stop();
	}
}
