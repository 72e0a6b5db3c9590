/*
 * Builds scene 1's play area on a new canvas: a sound manager, the game and customer managers, six
 * floor spots plus door, counter and exit, and four inactive floors of 48 priced items. It then
 * adds four customers sharing those spots, two scroll arrows, and finally the cashier and the
 * panels. The item arrays are handed to the game manager by category in categoryNames order.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1, a level: the four shop floors with their items, the walkway spots, four customers,
/// the arrow buttons and the cashier node; the cashier and the panels are built by their parts.
/// </summary>
public static partial class Scenes
{
	static void buildLevel()
	{
		GameObject canvas = node("Canvas");
		soundManager();
		GameBoutiqueManager gameManager = node<GameBoutiqueManager>("Game Manager", canvas);
		CustomerManager customerManager = gameManager.customerManager = node<CustomerManager>("Customer Manager", canvas);
		customerManager.gameManager = gameManager;

		GameObject[] floorSpots = new GameObject[6];
		for (int i = 0; i < floorSpots.Length; i++)
		{
			// Floor spots sit at x -500 to 500 in steps of 200, the same x as the six item
			// columns, so an item's destinitionIndex names the spot straight below it.
			floorSpots[i] = spot("Floor Spot " + i, canvas, -500 + i * 200, -200);
		}
		GameObject door = spot("Door", canvas, -800, -200), counter = spot("Counter", canvas, 300, -300), exit = spot("Exit", canvas, 800, -300);

		GameObject[][] pools = new GameObject[4][];
		gameManager.activePartOfMode = new GameObject[4];
		for (int category = 0; category < 4; category++)
		{
			string prefix = categoryNames[category] + " Item ";
			GameObject floor = gameManager.activePartOfMode[category] = node(categoryNames[category] + " Floor", canvas, false);
			pools[category] = new GameObject[48];
			for (int i = 0; i < 48; i++)
			{
				GameObject item = pools[category][i] = image(prefix + (i + 1), floor, prefix + (i + 1)).gameObject;
				// Items fill six columns and eight rows; item 13 lands in column 1, row 2, at x
				// -300 and y 200.
				item.transform.localPosition = new Vector3(-500 + i % 6 * 200, 300 - i / 6 * 50, 0);
				Item info = item.AddComponent<Item>();
				info.isFree = true;
				// The product i * 7 is taken modulo 46 before adding 5, so prices run from 5 to
				// 50; item 7 costs 5 + 49 % 46 = 8.
				info.priceOfItem = 5 + i * 7 % 46;
				info.gameManager = gameManager;
				item.AddComponent<Shelf>().destinitionIndex = i % 6;
			}
		}
		// Pool order matches categoryNames: baby, kids, women, men.
		gameManager.babySelectionArray = pools[0];
		gameManager.kidsSelectionArray = pools[1];
		gameManager.womenSelectionArray = pools[2];
		gameManager.menSelectionArray = pools[3];

		customerManager.customers = new Customer[4];
		for (int n = 0; n < 4; n++)
		{
			Customer customer = customerManager.customers[n] = image("Customer " + (n + 1), canvas, "customer " + (n + 1), false).gameObject.AddComponent<Customer>();
			customerManager.customerList.Add(customer);
			customer.customerManager = customerManager;
			customer.playerAnimation = customer.gameObject.AddComponent<Animator>();
			customer.floorSpots = floorSpots;
			customer.door = door;
			customer.counter = counter;
			customer.exit = exit;
			GameObject bubble = node("Order", customer.gameObject);
			// Customer fills slot i for item i of the order, so four is the longest order it can
			// show.
			customer.orderImages = new Image[4];
			for (int i = 0; i < 4; i++)
			{
				customer.orderImages[i] = image("Order " + (i + 1), bubble, null, false);
			}
			customer.basket = node("Basket", customer.gameObject).transform;
			customer.timer = image("Timer", customer.gameObject, "timer");
			customer.face = image("Face", customer.gameObject, "normal face");
			customer.normalFace = customer.face.sprite;
			customer.happyFace = sprite("happy face");
		}

		Scrollbar scroll = node<Scrollbar>("Shop Scroll", canvas);
		gameManager.uiButtonsFunct = new UIBtnFunctions[2];
		for (int i = 0; i < 2; i++)
		{
			UIBtnFunctions arrow = gameManager.uiButtonsFunct[i] = image(i == 0 ? "Left Arrow" : "Right Arrow", canvas, "arrow").gameObject.AddComponent<UIBtnFunctions>();
			arrow.isLeftButton = i == 0;
			arrow.scrollView = scroll.gameObject;
			// Both arrows drive the first customer's animator.
			arrow.anim = customerManager.customers[0].playerAnimation;
		}

		GameObject cashierModule = gameManager.cashierModule = node("Cashier", canvas, false);
		buildCashier(cashierModule, canvas, gameManager);
		buildPanels(canvas, gameManager);
	}
}
