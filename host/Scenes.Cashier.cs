/*
 * Builds scene 1's cashier under cashierModule and wires it to the game manager. A hidden
 * Templates node holds the price tag, the six customer notes and the card, which CurrencyManager
 * later clones into the tray. The scanner, POS, purse, drawer and card machine each sit at a fixed
 * spot. Later code finds several parts by child index, so creation order matters: the tray is
 * Payment's first child, the open purse is the purse's first, and the open drawer is the drawer's
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1's cashier: scanner and belt, POS with its receipt, the customer's purse and tray, the
/// cash drawer with the player's change notes, the card machine and, under the canvas, its lock.
/// </summary>
public static partial class Scenes
{
	static void buildCashier(GameObject cashierModule, GameObject canvas, GameBoutiqueManager gameManager)
	{
		// Templates is created inactive, so clones of the notes and the card also start inactive,
		// and CurrencyManager switches each one on after Instantiate.
		GameObject templates = node("Templates", cashierModule, false);
		GameObject tag = gameManager.priceTag = node("Price Tag", templates);
		text("Price", tag);

		CashCounter counter = gameManager.cashCounter = image("Scanner", cashierModule, "scanner").gameObject.AddComponent<CashCounter>();
		counter.gameManager = gameManager;
		counter.transform.localPosition = new Vector3(0, -100, 0);
		counter.beltPositions = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// Belt spots run left to right at x -400, -320, -240 and -160, all on the scanner's
			// row at y -100.
			counter.beltPositions[i] = spot("Belt " + (i + 1), cashierModule, -400 + i * 80, -100);
		}
		counter.scannedPosition = spot("Bagging", cashierModule, 200, -100);

		SMPOSMachine pos = image("POS", cashierModule, "pos machine").gameObject.AddComponent<SMPOSMachine>();
		pos.transform.localPosition = new Vector3(0, 100, 0);
		pos.totalText = text("POS Total", pos.gameObject, "$0");
		RecieptClick reciept = image("Receipt", pos.gameObject, "receipt", false).gameObject.AddComponent<RecieptClick>();
		pos.reciept = reciept.gameObject;
		reciept.positionObject = spot("Receipt Slot", pos.gameObject, 0, 60);
		reciept.transform.localPosition = new Vector3(0, 60, 0);

		CurrencyManager payment = node<CurrencyManager>("Payment", cashierModule);
		payment.gameManager = gameManager;
		// The tray must be Payment's first child, because CurrencyManager takes
		// transform.GetChild(0) as the tray in startPayment and putPurseBack.
		image("Tray", payment.gameObject, "tray", false).transform.localPosition = new Vector3(300, -100, 0);
		// These values must stay in ascending order, because startPayment keeps the lowest index
		// whose note covers what is left; the drawer below reuses the first five values.
		int[] values = { 1, 5, 10, 20, 50, 100 };
		payment.cashNotes = new GameObject[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			payment.cashNotes[i] = image("Cash " + values[i], templates, "note " + values[i]).gameObject;
			payment.cashNotes[i].AddComponent<CurrencyValue>().currencyValue = values[i];
		}
		payment.creditCardTemplate = image("Card", templates, "credit card").gameObject;
		payment.creditCardTemplate.AddComponent<CreditCardClick>();
		// Index 0 is where the purse is shown and index 1 is where it waits; the purse starts at
		// 700, 50 and scale 0.2 to match index 1 and the scale putPurseBack returns it to.
		payment.pursePositions = new GameObject[] { spot("Purse Spot", cashierModule, 300, 50), spot("Purse Away", cashierModule, 700, 50) };
		GameObject purse = payment.purse = image("Purse", cashierModule, "purse", false).gameObject;
		purse.transform.localPosition = new Vector3(700, 50, 0);
		purse.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		// Purse Open is the purse's first child, the one putPurseBack switches off.
		image("Purse Open", purse, "open purse", false);
		spot("Purse Inside", purse, 0, -20);
		spot("Purse Mouth", purse, 0, 40);
		purse.AddComponent<ReturnCurrency>();
		purse.AddComponent<RecieveRecipt>();

		GameObject drawer = payment.cashierMachine = image("Drawer", cashierModule, "cash drawer").gameObject;
		drawer.transform.localPosition = new Vector3(-300, 50, 0);
		GameObject open = image("Open Drawer", drawer, "open drawer", false).gameObject;
		payment.returnCashText = text("Change Owed", open);
		// Only the first five values get change notes, so the drawer offers 1 to 50 and no 100.
		// Slots run from x -120 to 120 in steps of 60, and each note starts on its slot.
		for (int i = 0; i < 5; i++)
		{
			ReturnCurrencyClick note = image("Note " + values[i], open, "note " + values[i]).gameObject.AddComponent<ReturnCurrencyClick>();
			note.gameObject.AddComponent<CurrencyValue>().currencyValue = values[i];
			note.currencyManager = payment;
			note.positionObject = spot("Note " + values[i] + " Slot", open, -120 + i * 60, 0);
			note.transform.localPosition = note.positionObject.transform.localPosition;
		}

		CreditCardMachine machine = image("Card Machine", cashierModule, "card machine").gameObject.AddComponent<CreditCardMachine>();
		machine.transform.localPosition = new Vector3(150, 100, 0);
		machine.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		machine.GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
		machine.display = text("Card Display", machine.gameObject);
		machine.okButton = button("Card OK", machine.gameObject, machine.clickOnOK, false).gameObject;
		machine.cardSlot = spot("Card Slot", machine.gameObject, 0, 40);

		UnlockMachines unlock = node<UnlockMachines>("Machine Shop", canvas);
		unlock.gameboutiqueManager = gameManager;
		unlock.CostOfCreditCardMachine = 100;
		unlock.creditCardMAchine = machine.gameObject;
		// The lock button is a child of the card machine, whose price of 100 is set just above;
		// the OK lambda below captures this button so clickOnOK receives it.
		GameObject lockButton = unlock.lockOfMachine = button("Unlock Card Machine", machine.gameObject, unlock.buyCreditCardMachine).gameObject;
		GameObject dialogue = unlock.dialogue = node("Machine Dialogue", node("Machine Popup", unlock.gameObject, false), false);
		dialogue.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		image("Machine Picture", dialogue, "card machine");
		unlock.coinsText = text("Machine Coins", dialogue);
		text("Machine Message", dialogue);
		button("Unlock OK", dialogue, () => unlock.clickOnOK(lockButton));
		button("Unlock Not OK", dialogue, unlock.clickOnNotOk);
	}
}
