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

	public Play(int seed = 1)
	{
		Engine.reset();
		Random.InitState(seed);
		session = new Session(output);
		session.start();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string run(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) session.command(command);
		return output.ToString().Substring(from);
	}

	public static T find<T>() => Engine.objects().Select(o => o.GetComponent<T>()).First(c => c != null);

	public static GameObject named(string name) => Engine.objects().First(o => o.name == name);
}
