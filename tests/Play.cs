using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A player at the start program: a fresh game with empty prefs and a fixed random seed, driven
/// by the same commands a person types.
/// </summary>
public class Play
{
	readonly StringWriter output = new StringWriter();
	readonly Session session;

	/// <summary>A new install; saved values such as earlier coins can be given as key, value pairs.</summary>
	public Play(int seed = 1, params (string key, int value)[] saved)
	{
		Engine.reset();
		Random.InitState(seed);
		foreach ((string key, int value) in saved) PlayerPrefs.SetInt(key, value);
		session = new Session(output);
		session.start();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) session.command(command);
		string printed = output.ToString().Substring(from);
		Assert.DoesNotContain("Exception:", printed);
		return printed;
	}

	/// <summary>From the main menu into a level of the mode ("Shopping Mode" or "Cashier Mode"),
	/// past its target screen.</summary>
	public string enterLevel(string mode, string category = "Baby", int level = 1)
	{
		return run("click Play", "wait 1", "click " + mode, "click " + category, "wait 1", "click Level " + level, "wait 8", "click Play", "wait 1.5");
	}

	/// <summary>The customer now in the shop or at the counter.</summary>
	public static Customer customer() => Engine.objects().Select(o => o.GetComponent<Customer>()).First(c => c != null && c.gameObject.activeInHierarchy);

	/// <summary>Taps the shelf of each item still wanted, then lets the customer reach the counter.</summary>
	public string fetchOrder()
	{
		string printed = "";
		foreach (GameObject item in customer().wanted.ToArray()) printed += run("click " + item.name, "wait 1.5");
		return printed + run("wait 1.5");
	}

	/// <summary>Scans every item in the basket, one tap each.</summary>
	public string scan()
	{
		string printed = "";
		for (int i = customer().basket.childCount; i > 0; i--) printed += run("click Scanner", "wait 0.6");
		return printed + run("wait 1");
	}

	/// <summary>Hands back the change owed with the fewest notes, then the receipt.</summary>
	public string payCash()
	{
		string printed = "";
		double owed = CurrencyManager._instance.getReturnCash();
		foreach (int note in new[] { 50, 20, 10, 5, 1 })
		{
			for (; owed >= note; owed -= note) printed += run("click Note " + note, "wait 0.5");
		}
		return printed + run("wait 1", "click Receipt", "wait 4");
	}

	public string payByCard() => run("click Card(Clone)", "wait 0.5", "click Card OK", "wait 3", "click Receipt", "wait 4");

	/// <summary>Scans the basket and takes the payment, by card when the customer hands one.</summary>
	public string checkout()
	{
		string printed = scan();
		return printed + (CurrencyManager._instance.creditCard != null ? payByCard() : payCash());
	}

	public static T find<T>() => Engine.objects().Select(o => o.GetComponent<T>()).First(c => c != null);

	public static GameObject named(string name) => Engine.objects().First(o => o.name == name);
}
