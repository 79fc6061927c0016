using UnityEngine;

public class CarData : MonoBehaviour
{

	public int CarID()
	{
		throw new System.NotImplementedException();
	}

	public bool CoinCurrency()
	{
		throw new System.NotImplementedException();
	}

	public float GoldCoinCost()
	{
		throw new System.NotImplementedException();
	}

	public int GoldBarCost()
	{
		throw new System.NotImplementedException();
	}
}
