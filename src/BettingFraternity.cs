using UnityEngine;

/// <summary>
/// The betting fraternity offers money, twice a championship, for finishing a cup race in the
/// position it names. A kept deal pays the reward and adds to the money given and to the overall
/// penalty that the disciplinary committee investigates.
/// </summary>
public class BettingFraternity : MonoBehaviour
{
	private static BettingFraternity m_BettingFraternity;
	public static BettingFraternity m_Instance
	{
		get {
			if (!m_BettingFraternity) {
				m_BettingFraternity = FindObjectOfType (typeof(BettingFraternity)) as BettingFraternity;
			}
			return m_BettingFraternity;
		}
	}

	void Awake ()
	{
		// The first fraternity survives scene loads. Any later copy destroys its GameObject.
		if (m_BettingFraternity == null) {
			DontDestroyOnLoad (gameObject);
			m_BettingFraternity = this;
		} else if (m_BettingFraternity != this) {
			Destroy (gameObject);
		}
	}

	// The offer state that SaveLoad keeps (SaveLoadData's names).
	public float m_Reward;
	// The finishing position the fraternity asks for (2 to 4).
	public int mainObj;
	public float totalAmountOfMoneyGiven;
	public float overallPenalty;
	// Offers made in this championship.
	public int noOfOffers;
	public bool acceptedOffer;
	// Cup race numbers (1 to 5) at which the offers come.
	public int firstOfferTime;
	public int secOfferTime;

	public float OverallPenaltyF()
	{
		return overallPenalty;
	}

	public void SetOverallPenalty(float value)
	{
		overallPenalty = value;
	}

	/// <summary>
	/// Draws the two cup races of the new championship that get an offer: the first from races 1
	/// to 4, the second after it.
	/// </summary>
	public void SetOfferTime()
	{
		firstOfferTime = Random.Range (1, 5);
		secOfferTime = Random.Range (firstOfferTime + 1, 6);
		noOfOffers = 0;
		acceptedOffer = false;
	}

	/// <summary>
	/// Offers a reward for finishing the coming cup race 2nd, 3rd or 4th. The further back, the
	/// more it pays: the position times the race's first prize.
	/// </summary>
	public void FraternityOffer()
	{
		noOfOffers++;
		acceptedOffer = false;
		mainObj = Random.Range (2, 5);
		m_Reward = CareerManager.m_Instance.m_ChampRaceMoney1st * mainObj;

		ShowOffer ();
		// Only the first offer may come back higher when declined.
		if (noOfOffers == 1) {
			BettingFratUI.m_Instance.EnableButtonsOne ();
		} else {
			BettingFratUI.m_Instance.EnableButtonsTwo ();
		}
		BettingFratUI.m_Instance.EnableOfferPanel ();
	}

	void ShowOffer()
	{
		BettingFratUI.m_Instance.offerPanelMsgText.text = "The Betting Fraternity will pay you " + m_Reward.ToString () + " gold coins if you finish the next race in position " + mainObj.ToString () + ". Nobody needs to know.";
	}

	/// <summary>
	/// Runs after each career race. An accepted deal is settled once: when the player finished in
	/// the position asked for, the reward is paid, counted as money given, and the points the
	/// player gave away (first place's points less that position's) add to the overall penalty.
	/// </summary>
	public void CheckOfferCompletion()
	{
		if (!acceptedOffer) {
			return;
		}
		acceptedOffer = false;

		CareerManager manager = CareerManager.m_Instance;
		if (manager.RecentRacePos () != mainObj) {
			return;
		}

		PlayerData.Instance.AddToNetWorth (m_Reward);
		totalAmountOfMoneyGiven += m_Reward;

		int pointsGivenAway;
		if (mainObj == 2) {
			pointsGivenAway = manager.firstPos - manager.secPos;
		} else if (mainObj == 3) {
			pointsGivenAway = manager.firstPos - manager.thirdPos;
		} else {
			pointsGivenAway = manager.firstPos - manager.fourthPos;
		}
		overallPenalty += pointsGivenAway;
	}

	public void AcceptOffer()
	{
		acceptedOffer = true;
	}

	/// <summary>
	/// A declined first offer comes back half as high again, and can then only be accepted or
	/// declined for good.
	/// </summary>
	public void IncreaseReward()
	{
		m_Reward = Mathf.Round (m_Reward * 1.5f);
		ShowOffer ();
		BettingFratUI.m_Instance.EnableButtonsTwo ();
	}
}
