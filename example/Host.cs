// The console host: it does Unity's part for the scripts. It holds the scenes in build order,
// builds each one's objects when it loads, keeps bg_sound across loads, and takes a player's taps
// and the other commands as typed lines.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public partial class Host
{
	public static readonly string[] scenes = { "mainpage", "scene1", "scene2", "scene3", "scene4", "scene5", "scene6", "scene7", "scene8", "scene9", "scene10", "scene11", "scene12" };
	const string usage = "usage: tap NAME | hit A B | send NAME MESSAGE | wait SECONDS | show [NAME]";
	readonly TextWriter output;

	// Starts the game at mainpage.
	public Host(TextWriter output)
	{
		this.output = output;
		Engine.Out = output;
		Engine.Start(scenes, Build);
		UnityEngine.Object.DontDestroyOnLoad(Sound("bg_sound"));
		Engine.Frame();
	}

	// Any object of the scene, active or not.
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

	public void Execute(string line)
	{
		// A name with spaces is written in quotes where more than one name follows the command.
		var words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray();
		string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
		switch (words.FirstOrDefault())
		{
			case "tap" when rest != null:
				var button = GameObject.Find(rest)?.GetComponent<tk2dButton>();
				if (button == null || !button.Tap())
					output.WriteLine(rest + ": no active object with an enabled button");
				break;
			case "hit" when words.Length == 3:
				if (!Engine.Touch(GameObject.Find(words[1]), GameObject.Find(words[2])))
					output.WriteLine(words[1] + " and " + words[2] + " can't touch: both must be active with enabled colliders");
				break;
			case "send" when words.Length >= 3:
				string name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
				var receiver = GameObject.Find(name);
				if (receiver == null)
					output.WriteLine("no active object " + name);
				else
					receiver.SendMessage(words[^1]);
				break;
			case "wait" when words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds):
				Engine.Run(seconds);
				break;
			case "show" when rest == null:
				output.WriteLine("active: " + string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.name)));
				break;
			case "show":
				output.WriteLine(Find(rest) == null ? "no object " + rest : Describe(Find(rest)));
				break;
			default:
				output.WriteLine(usage);
				break;
		}
	}

	// NAME, active or not, world position, local scale, z rotation and each component's state.
	static string Describe(GameObject o)
	{
		Transform t = o.transform;
		var states = o.GetComponents<Component>().Where(c => c != t).Select(c => c.GetType().Name + " " + c switch {
			AudioSource a => a.isPlaying ? "playing" : "stopped",
			ParticleSystem p => p.isPlaying ? "playing" : "stopped",
			UnityEngine.UI.Image i => (i.enabled ? "on" : "off") + " alpha " + Number(i.shownAlpha),
			Behaviour b => b.enabled ? "on" : "off",
			_ => ""
		});
		return o.name + ": " + (o.activeInHierarchy ? "active" : "inactive") + ", at " + Pair(t.position.x, t.position.y)
			+ ", scale " + Pair(t.localScale.x, t.localScale.y) + ", z " + Number(t.eulerAngles.z) + string.Concat(states.Select(s => "; " + s));
	}

	static string Pair(float x, float y) => "(" + Number(x) + ", " + Number(y) + ")";

	static string Number(float value) => (Math.Round(value, 2) + 0.0).ToString("0.00", CultureInfo.InvariantCulture);
}
