using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the host's commands and reads what it prints.
class Play
{
	readonly StringWriter output = new StringWriter();
	readonly Host host;

	// Starts the game at mainpage, or at a scene entered with one saved value, as the scene before leaves it.
	public Play(string scene = null, string key = null, int value = 0)
	{
		host = new Host(output);
		if (key != null)
			PlayerPrefs.SetInt(key, value);
		if (scene != null)
		{
			Application.LoadLevel(scene);
			Do("wait 0.02");
		}
	}

	// Runs the commands and returns what they printed; a script's exception or a refused tap fails the test.
	public string Do(params string[] lines)
	{
		int start = output.GetStringBuilder().Length;
		foreach (var line in lines)
			host.Execute(line);
		string printed = output.ToString().Substring(start);
		Assert.DoesNotContain("exception:", printed);
		Assert.DoesNotContain("enabled button", printed);
		return printed;
	}

	public string Show(string name) => Do("show " + name);
}
