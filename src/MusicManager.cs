using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	private static MusicManager s_MusicManager;
	public static MusicManager Instance
	{
		get {
			if (!s_MusicManager) {
				s_MusicManager = FindObjectOfType (typeof(MusicManager)) as MusicManager;
			}
			return s_MusicManager;
		}
	}

	void Awake ()
	{
		s_MusicManager = this;
	}


	public IEnumerator<float> PlayMusic()
	{
		throw new System.NotImplementedException();
	}

	public IEnumerator<float> StopMusic()
	{
		throw new System.NotImplementedException();
	}
}
