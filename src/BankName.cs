/// <summary>
/// Names three banks, numbered 0, 1 and 2 in the order declared.
/// </summary>
public enum BankName
{
	Brago,
	Ofei,
	Boatemaa
}
