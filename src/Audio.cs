using UnityEngine;

public class Audio : MonoBehaviour {
	public static Audio instance;
	public AudioSource source;
	public AudioClip wallSound;
	public AudioClip move_left;
	public AudioClip move_right;
	public AudioClip inGame_NewLevel;
	public AudioClip inGame_NewLevel_Sound;
	public AudioClip click;

	void Awake()
	{
		instance = this;
	}

	public void PlaySound(AudioClip clip)
	{
		source.PlayOneShot(clip);
	}

	/// <summary>
	/// Called every frame while steering, so the clip starts only when it is not already playing.
	/// </summary>
	public void PlaySoundOnlyNotPlay(AudioClip clip)
	{
		if (source.clip != clip || !source.isPlaying)
		{
			source.clip = clip;
			source.Play();
		}
	}
}
