using UnityEngine;

public class BettingFraternity : MonoBehaviour
{
	private static BettingFraternity s_BettingFraternity;
	public static BettingFraternity m_Instance
	{
		get {
			if (!s_BettingFraternity) {
				s_BettingFraternity = FindObjectOfType (typeof(BettingFraternity)) as BettingFraternity;
			}
			return s_BettingFraternity;
		}
	}

	void Awake ()
	{
		s_BettingFraternity = this;
	}

	// The offer state that SaveLoad keeps (SaveLoadData's names).
	public float m_Reward;
	public int mainObj;
	public float totalAmountOfMoneyGiven;
	public float overallPenalty;
	public int noOfOffers;
	public bool acceptedOffer;
	public int firstOfferTime;
	public int secOfferTime;

	public float OverallPenaltyF()
	{
		throw new System.NotImplementedException();
	}

	public void SetOverallPenalty(float value)
	{
		throw new System.NotImplementedException();
	}

	public void SetOfferTime()
	{
		throw new System.NotImplementedException();
	}

	public void FraternityOffer()
	{
		throw new System.NotImplementedException();
	}

	public void CheckOfferCompletion()
	{
		throw new System.NotImplementedException();
	}

	public void AcceptOffer()
	{
		throw new System.NotImplementedException();
	}

	public void IncreaseReward()
	{
		throw new System.NotImplementedException();
	}
}
