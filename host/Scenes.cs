using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, as their scene files would hold them: every object the
/// scripts reference, with its fields set and each button wired to the click method it serves.
/// Art is blank: sprites and clips only carry the name of what they show.
/// </summary>
public static partial class Scenes
{
	public static void build(int index)
	{
		if (index == 0)
		{
			buildMenu();
		}
		else
		{
			buildLevel();
		}
	}

	public static GameObject node(string name, GameObject parent = null, bool active = true)
	{
		GameObject created = new GameObject(name);
		if (parent != null)
		{
			created.transform.SetParent(parent.transform, false);
		}
		created.SetActive(active);
		return created;
	}

	public static T node<T>(string name, GameObject parent = null, bool active = true) where T : Component
	{
		return node(name, parent, active).AddComponent<T>();
	}

	public static GameObject spot(string name, GameObject parent, float x, float y)
	{
		GameObject created = node(name, parent);
		created.transform.localPosition = new Vector3(x, y, 0);
		return created;
	}

	public static Text text(string name, GameObject parent, string value = "")
	{
		Text created = node<Text>(name, parent);
		created.text = value;
		return created;
	}

	public static Image image(string name, GameObject parent, string spriteName, bool active = true)
	{
		Image created = node<Image>(name, parent, active);
		created.sprite = spriteName == null ? null : sprite(spriteName);
		return created;
	}

	public static Button button(string name, GameObject parent, UnityAction onClick, bool active = true)
	{
		Button created = image(name, parent, name, active).gameObject.AddComponent<Button>();
		created.onClick.AddListener(onClick);
		return created;
	}

	public static Sprite sprite(string name)
	{
		return new Sprite { name = name };
	}

	public static Sprite[] sprites(params string[] names)
	{
		Sprite[] created = new Sprite[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			created[i] = sprite(names[i]);
		}
		return created;
	}

	public static AudioClip clip(string name)
	{
		return new AudioClip { name = name };
	}
}
