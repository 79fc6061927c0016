using UnityEngine;

public class Advertising : MonoBehaviour
{
	private static Advertising s_Advertising;
	public static Advertising Instance
	{
		get {
			if (!s_Advertising) {
				s_Advertising = FindObjectOfType (typeof(Advertising)) as Advertising;
			}
			return s_Advertising;
		}
	}

	void Awake ()
	{
		s_Advertising = this;
	}


	public void SetAdIssueNumber(int issueNumber)
	{
		throw new System.NotImplementedException();
	}

	public void ShowRewardedVId()
	{
		throw new System.NotImplementedException();
	}
}
