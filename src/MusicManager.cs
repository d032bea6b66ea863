using UnityEngine;

/// <summary>
/// Holds the game's one music source; the screens ask it for a track by number.
/// </summary>
public class MusicManager : MonoBehaviour {
	public static MusicManager instance;
	public AudioClip[] tracks;
	private AudioSource source;

	// Use this for initialization
	void Awake () {
		instance = this;
		source = GetComponent<AudioSource>();
	}

	/// <summary>
	/// Puts the track on and plays it; a track that is already playing goes on undisturbed.
	/// </summary>
	public void Play (int track) {
		if (source.clip == tracks[track] && source.isPlaying) {
			return;
		}
		source.clip = tracks[track];
		source.Play();
	}
}
