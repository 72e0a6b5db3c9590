using UnityEngine;

/// <summary>
/// The value in dollars of one note.
/// </summary>
public class CurrencyValue : MonoBehaviour {
	public int currencyValue;
}
