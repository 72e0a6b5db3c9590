/*
 * Drives the game from text commands. The constructor points Engine's static output and scene
 * builder at this session, and start loads scene 0 and runs one frame. Each command then simulates
 * pointer input inside one frame, advances time, or prints the live hierarchy or PlayerPrefs.
 * Because Engine's fields are static, the last session constructed owns the output.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for a player: loads scene 0, then turns typed commands into taps, key
/// presses and waits, and prints what the screen shows.
/// </summary>
public class Session
{
	readonly TextWriter output;

	public Session(TextWriter output)
	{
		this.output = output;
		Engine.output = output;
		Engine.sceneBuilder = Scenes.build;
	}

	public void start()
	{
		Engine.loadScene(0);
		Engine.frame();
	}

	/// <summary>Runs one command line; false once the game has quit.</summary>
	public bool command(string line)
	{
		// The line is split at the first space only, so a name such as "Close Shop" stays whole in
		// the argument.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click":
			case "press":
			case "release":
				tap(words[0], argument);
				break;
			// Only escape is a known key; any other key command falls through to the unknown
			// message.
			case "key" when argument == "escape":
				Input.hold(KeyCode.Escape);
				Engine.frame();
				break;
			case "wait":
				// Seconds are parsed with the invariant culture, so "0.5" works under any locale;
				// text that is not a number throws.
				Engine.run(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "screen":
				foreach (GameObject root in Engine.objects())
				{
					if (root.transform.parent == null) show(root, 0);
				}
				break;
			case "prefs":
				foreach (KeyValuePair<string, int> pair in PlayerPrefs.all()) output.WriteLine(pair.Key + " = " + pair.Value);
				break;
			case "":
				break;
			default:
				output.WriteLine("unknown command: " + line.Trim());
				break;
		}
		return !Engine.quitRequested;
	}

	static bool tappable(GameObject target)
	{
		Button button = target.GetComponent<Button>();
		return button != null ? button.enabled : target.GetComponent<IPointerClickHandler>() != null;
	}

	void tap(string how, string name)
	{
		GameObject target = null;
		foreach (GameObject candidate in Engine.objects())
		{
			// For press and release the last active match wins. For click the first match stays,
			// unless a later one is tappable and the current one is not.
			if (candidate.name == name && candidate.activeInHierarchy && (target == null || how != "click" || tappable(candidate) && !tappable(target))) target = candidate;
		}
		if (target == null)
		{
			output.WriteLine(name + " is not on screen");
			return;
		}
		PointerEventData pointer = new PointerEventData();
		if (how == "press")
		{
			Engine.frame(() => { foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(pointer); });
		}
		else if (how == "release")
		{
			Engine.frame(() => { foreach (IPointerUpHandler h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(pointer); });
		}
		else if (!tappable(target))
		{
			output.WriteLine(name + " can't be tapped");
		}
		else if (target.GetComponent<Button>() != null)
		{
			Engine.frame(() => target.GetComponent<Button>().onClick.Invoke());
		}
		else
		{
			Engine.frame(() => { foreach (IPointerClickHandler h in target.GetComponents<IPointerClickHandler>()) h.OnPointerClick(pointer); });
		}
	}

	void show(GameObject shown, int depth)
	{
		// An inactive object hides its whole subtree.
		if (!shown.activeSelf) return;
		string line = shown.name;
		Text text = shown.GetComponent<Text>();
		Image image = shown.GetComponent<Image>();
		if (text != null && text.enabled) line += " \"" + text.text + "\"";
		if (image != null && image.enabled && image.sprite != null && image.sprite.name != shown.name) line += " [" + image.sprite.name + "]";
		// Fill is truncated to a whole percent, so 0.456 prints as 45%.
		if (image != null && image.enabled && image.fillAmount < 1) line += " " + (int)(image.fillAmount * 100) + "%";
		if (tappable(shown)) line += " (tap)";
		// Bare leaves, such as spots with nothing to show, are skipped; each level of depth
		// indents two spaces.
		if (line != shown.name || shown.transform.childCount > 0) output.WriteLine(new string(' ', depth * 2) + line);
		for (int i = 0; i < shown.transform.childCount; i++) show(shown.transform.GetChild(i).gameObject, depth + 1);
	}
}
