// The scenes' set-ups, in build order: each makes the objects that its scripts find by name or
// hold in public fields, with their components, tags, children, starting states and buttons. No
// art: objects are names with components.
using System;
using System.Linq;
using UnityEngine;

public partial class Host
{
	void Build(int index)
	{
		Action[] builders = { Mainpage, Scene1, Scene2, Scene3, Scene4, Scene5, Scene6, Scene7, Scene8, Scene9, Scene10, Scene11, Scene12 };
		builders[index]();
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static void Plain(params string[] names)
	{
		foreach (var name in names)
			Make(name);
	}

	// count objects named name0, name1, ...
	static GameObject[] Row(string name, int count, bool active = true) => Enumerable.Range(0, count).Select(i => Make(name + i, null, active)).ToArray();

	static GameObject With<T>(GameObject o, bool enabled = true) where T : Behaviour, new()
	{
		o.AddComponent<T>().enabled = enabled;
		return o;
	}

	static GameObject Sound(string name) => With<AudioSource>(Make(name));

	static GameObject Effect(string name)
	{
		var o = Make(name);
		o.AddComponent<ParticleSystem>();
		return o;
	}

	static GameObject Sprite(string name, bool shown = true, GameObject parent = null) => With<SpriteRenderer>(Make(name, parent), shown);

	static GameObject Box(string name, string tag = "Untagged", bool on = true, GameObject parent = null)
	{
		var o = With<BoxCollider>(Make(name, parent), on);
		o.tag = tag;
		return o;
	}

	// The object that carries the scene's script, named after it.
	static T Script<T>() where T : MonoBehaviour, new() => Make(typeof(T).Name).AddComponent<T>();

	// A button whose tap sends message (with item) to the scene's script.
	static GameObject Button(string name, MonoBehaviour target, string message, int item = 0, bool on = true, bool active = true) =>
		Arm(Make(name, null, active), target, message, item, on);

	static GameObject Arm(GameObject o, MonoBehaviour target, string message, int item = 0, bool on = true)
	{
		var button = o.AddComponent<tk2dButton>();
		button.targetObject = target.gameObject;
		button.messageName = message;
		button.itemNumber = item;
		button.enabled = on;
		return button.gameObject;
	}

	void Mainpage()
	{
		var s = Script<mainpage>();
		Plain("chick", "title", "privacy policy", "ad free");
		Button("Play", s, "Play_buton");
		Button("Rate", s, "Rate_buton");
		Button("More", s, "more_buton");
		Sound("click");
		Effect("Hit_01");
	}
}
