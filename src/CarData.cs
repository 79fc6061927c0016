using UnityEngine;

/// <summary>
/// A car's identity and shop price, set in the inspector. The id is 1-based: the car at index i of
/// CarsContainer.allCars (and of CarsProp and the bought lists) has id i + 1.
/// </summary>
public class CarData : MonoBehaviour
{
	[SerializeField]
	int carID;
	/// <summary>
	/// Whether the car is bought with coins (goldCoinCost) or with gold bars (goldBarCost).
	/// </summary>
	[SerializeField]
	CarCurrency currency;
	[SerializeField]
	float goldCoinCost;
	[SerializeField]
	int goldBarCost;

	public int CarID()
	{
		return carID;
	}

	public bool CoinCurrency()
	{
		return currency == CarCurrency.Coins;
	}

	public float GoldCoinCost()
	{
		return goldCoinCost;
	}

	public int GoldBarCost()
	{
		return goldBarCost;
	}
}
