using System.Collections.Generic;
using MovementEffects;
using UnityEngine;

/// <summary>
/// The menu music. PlayMusic fades it in and StopMusic fades it out over fadeTime seconds; either
/// one takes over from a fade still running the other way.
/// </summary>
public class MusicManager : MonoBehaviour
{
	private static MusicManager m_MusicManager;
	public static MusicManager Instance
	{
		get {
			if (!m_MusicManager) {
				m_MusicManager = FindObjectOfType (typeof(MusicManager)) as MusicManager;
			}
			return m_MusicManager;
		}
	}

	void Awake ()
	{
		// The first music manager survives scene loads. Any later copy destroys its GameObject.
		if (m_MusicManager == null) {
			DontDestroyOnLoad (gameObject);
			m_MusicManager = this;
		} else if (m_MusicManager != this) {
			Destroy (gameObject);
		}
		fullVolume = musicSource.volume;
	}

	[SerializeField]
	AudioSource musicSource;
	public float fadeTime = 1.0f;
	float fullVolume;
	bool musicOn;

	public IEnumerator<float> PlayMusic()
	{
		if (musicOn) {
			yield break;
		}
		musicOn = true;

		if (!musicSource.isPlaying) {
			musicSource.volume = 0;
			musicSource.Play ();
		}

		while (musicOn && musicSource.volume < fullVolume) {
			musicSource.volume = Mathf.MoveTowards (musicSource.volume, fullVolume, fullVolume * Timing.DeltaTime / fadeTime);
			yield return 0f;
		}
	}

	public IEnumerator<float> StopMusic()
	{
		if (!musicOn) {
			yield break;
		}
		musicOn = false;

		while (!musicOn && musicSource.volume > 0) {
			musicSource.volume = Mathf.MoveTowards (musicSource.volume, 0, fullVolume * Timing.DeltaTime / fadeTime);
			yield return 0f;
		}

		if (!musicOn) {
			musicSource.Stop ();
		}
	}
}
