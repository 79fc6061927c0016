using UnityEngine;

public class Sponsors : MonoBehaviour
{
	private static Sponsors s_Sponsors;
	public static Sponsors m_Instance
	{
		get {
			if (!s_Sponsors) {
				s_Sponsors = FindObjectOfType (typeof(Sponsors)) as Sponsors;
			}
			return s_Sponsors;
		}
	}

	void Awake ()
	{
		s_Sponsors = this;
	}

	public ISponsors m_CurrentSponsor;
	public ISponsors m_Adei;
	public ISponsors m_Adofo;
	public ISponsors m_EnoAma;
	public ISponsors m_NoSponsor;
	public int obj1;
	public int obj2;
	public int obj3;
	public float obj1Reward;
	public float obj2Reward;
	public float obj3Reward;
	public bool obj1Completed;
	public bool obj2Completed;
	public bool obj3Completed;
	public float sR1Money;
	public float sR2Money;
	public float sR3Money;

	public void CheckObj()
	{
		throw new System.NotImplementedException();
	}

	public void GenerateRaceIncome(int compNo)
	{
		throw new System.NotImplementedException();
	}

	public float PrizeMoneyOne()
	{
		throw new System.NotImplementedException();
	}

	public float PrizeMoneyTwo()
	{
		throw new System.NotImplementedException();
	}

	public float PrizeMoneyThree()
	{
		throw new System.NotImplementedException();
	}

	public bool HasSponsor()
	{
		throw new System.NotImplementedException();
	}

	public void SetSponsor(bool value)
	{
		throw new System.NotImplementedException();
	}

	public void SetDealMade(bool value)
	{
		throw new System.NotImplementedException();
	}

	public void OfferAdeiContract()
	{
		throw new System.NotImplementedException();
	}

	public void OfferAdofoContract()
	{
		throw new System.NotImplementedException();
	}

	public void OfferEnoAmaContract()
	{
		throw new System.NotImplementedException();
	}
}
