/*
 * Counts customers who have entered. Start shows 0, each updateCustomer call adds one and redraws
 * the count, and setTotalcustomers shows the total after a slash, so the texts read like "4" and
 * "/10".
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomerUI :MonoBehaviour {
	//MANAGERS
	[Header("Managers")]
	public UI uiManager;
	//VARIABLES
	[Header("Variables")]
	public int totalCustomers;
	public int customerEnter;
	//UI STUFF
	[Header("UI Stuff")]
	public Text customerEnterText;
	public Text customerTotalText;

	void Start () {
		customerEnterText.text = "0";
	}

	public void setTotalcustomers(int customers)
	{
		customerTotalText.text = "/" + customers.ToString ();
	}

	public void updateCustomer()
	{
		customerEnter++;
		customerEnterText.text = customerEnter.ToString();
	}
}
