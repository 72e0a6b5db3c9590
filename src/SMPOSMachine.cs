using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Point-of-sale machine: adds up the scanned prices and holds the receipt it prints.
/// </summary>
public class SMPOSMachine : MonoBehaviour {
	public static SMPOSMachine Instance;

	[Header("Display")]
	public Text totalText;
	public GameObject reciept;
	public int total;

	void Awake()
	{
		if (Instance == null) Instance = this;
	}

	public void addPrice(int price)
	{
		total += price;
		totalText.text = "$" + total;
	}

	public void resetMachineOfCustomerServed()
	{
		total = 0;
		totalText.text = "$0";
		reciept.SetActive(false);
		Tutorial.instance.offTutorial();
	}
}
