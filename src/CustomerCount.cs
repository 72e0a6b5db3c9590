/*
 * Writes customer numbers into two Text fields. assignCustomerCount shows a count followed by a
 * slash and assignTotalCustomer shows the total, so together they read like "3/" and "10".
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomerCount :MonoBehaviour {

	public static CustomerCount _instance;

	//UI STUFF
	public Text totalCustomer;
	public Text customerCount;


	void Awake () 
	{
		if (_instance == null) {
			_instance = this;
		}
	}

	public  void  assignTotalCustomer(int totalCutomerFromGameManager)
	{
		totalCustomer.text = totalCutomerFromGameManager.ToString();
	}


	public void assignCustomerCount(int customerCounter)
	{
		customerCount.text = customerCounter +"/";
	}

	void Start () {
	 
	}

	void Update () {
	 
	}
}
