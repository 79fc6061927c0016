using UnityEngine;

public class DefaultAds : MonoBehaviour
{

	public void ShowAd()
	{
		throw new System.NotImplementedException();
	}

	public void ShowCareerAd()
	{
		throw new System.NotImplementedException();
	}
}
