using UnityEngine;

/// <summary>
/// The player's sponsor, a state machine over the four ISponsors states. Signing a contract draws
/// the sponsor's three championship objectives and their rewards; the sponsor also pays the
/// sponsor races. The sponsor's name is kept by GameController, and the current sponsor is restored
/// from it on start.
/// </summary>
public class Sponsors : MonoBehaviour
{
	private static Sponsors m_Sponsors;
	public static Sponsors m_Instance
	{
		get {
			if (!m_Sponsors) {
				m_Sponsors = FindObjectOfType (typeof(Sponsors)) as Sponsors;
			}
			return m_Sponsors;
		}
	}

	void Awake ()
	{
		// The first sponsors object survives scene loads. Any later copy destroys its GameObject.
		if (m_Sponsors == null) {
			DontDestroyOnLoad (gameObject);
			m_Sponsors = this;
		} else if (m_Sponsors != this) {
			Destroy (gameObject);
		}

		// Each state keeps a reference to this object and writes its values here.
		m_Adei = new Adei (this);
		m_Adofo = new Adofo (this);
		m_EnoAma = new EnoAma (this);
		m_NoSponsor = new NoSponsor (this);
		m_CurrentSponsor = m_NoSponsor;
	}

	const string adeiName = "K-Adei Group OF Companies";
	const string adofoName = "Adofo Industries";
	const string enoAmaName = "Eno Ama Network";

	public ISponsors m_CurrentSponsor;
	public ISponsors m_Adei;
	public ISponsors m_Adofo;
	public ISponsors m_EnoAma;
	public ISponsors m_NoSponsor;
	// Objectives for one championship: obj1 championship points, obj2 cup race wins, obj3 sponsor
	// race wins.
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
	// Signed with a sponsor for the coming championship.
	bool hasSponsor;
	// A contract is made for this championship; another is made only after it ends.
	bool dealMade;

	/// <summary>
	/// A saved sponsor name signs that sponsor again. Objectives are not saved, so they are drawn
	/// anew.
	/// </summary>
	void Start ()
	{
		switch (GameController.instance.SponsorNameF ()) {
		case adeiName:
			m_CurrentSponsor = m_Adei;
			break;
		case adofoName:
			m_CurrentSponsor = m_Adofo;
			break;
		case enoAmaName:
			m_CurrentSponsor = m_EnoAma;
			break;
		default:
			return;
		}
		MakeDeal ();
	}

	/// <summary>
	/// Marks each objective completed from the championship just finished: the player's points
	/// (car 0), cup race wins and sponsor race wins must reach it. Without a sponsor none is.
	/// </summary>
	public void CheckObj()
	{
		if (m_CurrentSponsor == m_NoSponsor) {
			obj1Completed = false;
			obj2Completed = false;
			obj3Completed = false;
			return;
		}

		obj1Completed = CareerManager.m_Instance.overallChampScores [0] >= obj1;
		obj2Completed = PlayerData.Instance.m_WinsPerChampionship >= obj2;
		obj3Completed = PlayerData.Instance.m_ExtraWinsPerChampionship >= obj3;
	}

	public void GenerateRaceIncome(int compNo)
	{
		m_CurrentSponsor.GenerateRaceIncome (compNo);
	}

	public float PrizeMoneyOne()
	{
		return sR1Money;
	}

	public float PrizeMoneyTwo()
	{
		return sR2Money;
	}

	public float PrizeMoneyThree()
	{
		return sR3Money;
	}

	public bool HasSponsor()
	{
		return hasSponsor;
	}

	public void SetSponsor(bool value)
	{
		hasSponsor = value;
	}

	public void SetDealMade(bool value)
	{
		dealMade = value;
	}

	public void OfferAdeiContract()
	{
		if (!dealMade) {
			m_CurrentSponsor.ToAdei ();
			MakeDeal ();
		}
	}

	public void OfferAdofoContract()
	{
		if (!dealMade) {
			m_CurrentSponsor.ToAdofo ();
			MakeDeal ();
		}
	}

	public void OfferEnoAmaContract()
	{
		if (!dealMade) {
			m_CurrentSponsor.ToEnoAma ();
			MakeDeal ();
		}
	}

	/// <summary>
	/// Signs the current sponsor for the championship: its objectives and rewards are drawn and its
	/// name goes to GameController.
	/// </summary>
	void MakeDeal ()
	{
		m_CurrentSponsor.GenerateObjs ();
		m_CurrentSponsor.ObjRewards ();
		obj1Completed = false;
		obj2Completed = false;
		obj3Completed = false;
		hasSponsor = true;
		dealMade = true;

		if (m_CurrentSponsor == m_Adei) {
			GameController.instance.sponsorName = adeiName;
		} else if (m_CurrentSponsor == m_Adofo) {
			GameController.instance.sponsorName = adofoName;
		} else {
			GameController.instance.sponsorName = enoAmaName;
		}
	}
}
