/*
 * Each time settings open, the saved quality choice is reapplied (2 when none is saved), and the
 * music starts. Choices 1 to 3 map to quality levels 0 to 2, and each setter saves its choice for
 * the next enable.
 */
using UnityEngine;

public class SetiingsEnable : MonoBehaviour
{
	int qualityNo;

	void OnEnable(){
		if (PlayerPrefs.HasKey ("Quality")) {
			qualityNo = PlayerPrefs.GetInt ("Quality");
		} else {
			qualityNo = 2;
		}
		if (qualityNo == 1) {
			SetQualityGood ();
		} else if (qualityNo == 2) {
			SetQualityBetter ();
		} else {
			SetQualityBest ();
		}
		MovementEffects.Timing.RunCoroutine (MusicManager.Instance.PlayMusic ());
	}

	public void SetQualityGood(){
		QualitySettings.SetQualityLevel(0);
		qualityNo = 1;
		PlayerPrefs.SetInt ("Quality", qualityNo);
	}
	public void SetQualityBetter(){
		QualitySettings.SetQualityLevel(1);
		qualityNo = 2;
		PlayerPrefs.SetInt ("Quality", qualityNo);
	}
	public void SetQualityBest(){
		QualitySettings.SetQualityLevel(2);
		qualityNo = 3;
		PlayerPrefs.SetInt ("Quality", qualityNo);
	}
}
