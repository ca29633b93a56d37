/*
 * Plays scenes 9 to 12, ending back at the main page. In scene9 the PlayerPrefs value petie picks
 * the item being fried and where a visit resumes. Scene10 reloads once between its two rounds,
 * counting in itm. Scene11 is a fixed tap sequence, and scene12 plays by itself until next is
 * tapped.
 */
using UnityEngine;
using Xunit;

public class Scenes9to12Tests
{
	[Fact]
	public void Scene9FriesSixItems()
	{
		var game = new Play("scene9", "petie", 1);
		// The gas rods must be tapped in order: gas_rod1 turns to z 90 and only then is gas_rod2
		// enabled. gas_rod2 starts the steam and the oil animation and enables of_b.
		game.Do("tap gas_rod1", "wait 1.1");
		Assert.Contains("z 90.00", game.Show("gas_rod1"));
		Assert.Contains("tk2dButton on", game.Show("gas_rod2"));
		game.Do("tap gas_rod2", "wait 1.4");
		Assert.Contains("tk2dButton on", game.Show("of_b"));
		Assert.Contains("ParticleSystem playing", game.Show("Steam"));
		Assert.Contains("Animator on", game.Show("oil"));
		game.Do("tap of_b", "wait 2.4");
		Assert.Contains("at (-3.28, -2.11)", game.Show("tray1"));
		// Each item goes through m_of, s_on and s_of. The machine steps 1.10 to the right per
		// item, from -1.90 for p1 to 3.60 for p6, and petie counts up to 7.
		for (int item = 1; item <= 6; item++)
		{
			Assert.Contains("tk2dButton on", game.Show("m_of"));
			game.Do("tap m_of", "wait 3.2");
			Assert.Contains("SpriteRenderer off", game.Show("p" + item));
			Assert.Contains("SpriteRenderer on", game.Show("myp"));
			Assert.Contains("tk2dButton on", game.Show("s_on"));
			game.Do("tap s_on", "wait 4.2");
			Assert.StartsWith("maachine: active, at (" + new[] { "-1.90", "-0.80", "0.30", "1.40", "2.50", "3.60" }[item - 1] + ",", game.Show("maachine"));
			Assert.StartsWith("p" + item + ": inactive", game.Show("p" + item));
			Assert.Contains("SpriteRenderer on", game.Show("t_p" + item));
			Assert.Contains("tk2dButton on", game.Show("s_of"));
			game.Do("tap s_of", "wait 1.6");
			Assert.Equal(item + 1, PlayerPrefs.GetInt("petie"));
		}
		game.Do("wait 0.5");
		Assert.Contains("at (4.10, -1.10)", game.Show("next"));
		// itm is already 1 before next is tapped, and petie goes back to 1 after it.
		Assert.Equal(1, PlayerPrefs.GetInt("itm"));
		Assert.Contains("loaded scene10", game.Do("tap next", "wait 0.22"));
		Assert.Equal(1, PlayerPrefs.GetInt("petie"));
	}

	[Fact]
	public void Scene9ResumesAtTheSavedItemAndStartsAgainOnceAllAreDone()
	{
		// With petie at 6 the visit resumes at the sixth item, and its s_of brings next in.
		var game = new Play("scene9", "petie", 6);
		Assert.Equal(6, PlayerPrefs.GetInt("petie"));
		game.Do("tap m_of", "wait 3.2", "tap s_on", "wait 4.2");
		Assert.StartsWith("maachine: active, at (3.60,", game.Show("maachine"));
		Assert.Contains("SpriteRenderer on", game.Show("t_p6"));
		game.Do("tap s_of", "wait 2.1");
		Assert.Contains("at (4.10, -1.10)", game.Show("next"));

		// Left with all six done but before next: the visit starts again at the first item.
		game = new Play("scene9", "petie", 7);
		Assert.Equal(1, PlayerPrefs.GetInt("petie"));
		Assert.Contains("scale (1.20, 1.20)", game.Do("wait 0.3") + game.Show("gas_rod1"));
	}

	[Fact]
	public void Scene10MakesTwoRailsOfThreeNuggets()
	{
		var game = new Play("scene10", "itm", 1);
		// These are maachine's resting x values after each nugget's s_of. m_of is enabled again
		// only after nuggets 1 and 2.
		string[] stop = { "-1.74", "-3.38", "-1.98" };
		for (int round = 2; round <= 3; round++)
		{
			for (int nugget = 1; nugget <= 3; nugget++)
			{
				game.Do("tap m_of", "wait 2.1");
				// m_of moves nuget{n} onto stand, and s_on moves it onto rail_obj.
				Assert.Equal("stand", Host.Find("nuget" + nugget).transform.parent.gameObject.name);
				Assert.Contains("tk2dButton on", game.Show("s_on"));
				game.Do("tap s_on", "wait 4.8");
				Assert.Equal("rail_obj", Host.Find("nuget" + nugget).transform.parent.gameObject.name);
				Assert.Contains("tk2dButton on", game.Show("s_of"));
				game.Do("tap s_of", "wait 1.9");
				Assert.Contains("at (" + stop[nugget - 1] + ", 0.99)", game.Show("maachine"));
				Assert.Contains("tk2dButton " + (nugget < 3 ? "on" : "off"), game.Show("m_of"));
			}
			Assert.Contains("tk2dButton on", game.Show("b_of"));
			// b_of ends a rail: itm becomes the round number, and the scene reloads only after
			// round 2.
			string printed = game.Do("tap b_of", "wait 2.4");
			Assert.Equal(round, PlayerPrefs.GetInt("itm"));
			Assert.Equal(round == 2, printed.Contains("loaded scene10"));
		}
		Assert.Contains("at (8.00, 0.00)", game.Show("rail_obj"));
		game.Do("wait 0.5");
		Assert.Contains("at (4.08, -1.10)", game.Show("next"));
		Assert.Contains("loaded scene11", game.Do("tap next", "wait 0.22"));
	}

	[Fact]
	public void Scene11PacksTheNuggetsAndTheCarTakesThem()
	{
		var game = new Play("scene11");
		// b_off brings the tray in, with the three buttons at x -4.26. They are then used in the
		// order box-button, pack-box, car-button.
		game.Do("tap b_off", "wait 5.2");
		Assert.Contains("at (0.00, 1.86)", game.Show("tray"));
		foreach (var name in new[] { "box-button", "car-button", "pack-box" })
			Assert.Contains("at (-4.26, ", game.Show(name));
		Assert.Contains("tk2dButton on", game.Show("box-button"));

		game.Do("tap box-button", "wait 5.9");
		for (int i = 1; i <= 5; i++)
			Assert.Equal("opn-p", Host.Find("n" + i).transform.parent.gameObject.name);
		Assert.Contains("tk2dButton on", game.Show("pack-box"));

		game.Do("tap pack-box", "wait 4.6");
		Assert.Contains("SpriteRenderer on", game.Show("lid"));
		Assert.StartsWith("opn-p: inactive", game.Show("opn-p"));
		Assert.Contains("tk2dButton on", game.Show("car-button"));

		game.Do("tap car-button", "wait 3.3");
		Assert.Contains("at (3.24, -1.24)", game.Show("car"));
		// About 5.3 s after the car tap, open is reparented to car, so it leaves with the car to x
		// 10.00.
		game.Do("wait 1.96");
		Assert.Equal("car", Host.Find("open").transform.parent.gameObject.name);
		game.Do("wait 5.1");
		Assert.Contains("at (10.00, -1.24)", game.Show("car"));
		Assert.Contains("at (4.08, -1.10)", game.Show("next"));
		Assert.Contains("loaded scene12", game.Do("tap next", "wait 0.22"));
	}

	[Fact]
	public void Scene12DeliversAndNextGoesBackToTheMainMenu()
	{
		var game = new Play("scene12");
		// With no taps, the car drives in to x -1.79. By 9 s bg has scrolled to x -4.67, windo and
		// next are showing, and the car has left to x 10.00 by 10.5 s.
		game.Do("wait 4.3");
		Assert.Contains("at (-1.79, -1.04)", game.Show("car"));
		game.Do("wait 4.7");
		Assert.Contains("at (-4.67, 0.00)", game.Show("bg"));
		Assert.StartsWith("windo: active", game.Show("windo"));
		Assert.Contains("at (4.08, -1.10)", game.Show("next"));
		game.Do("wait 1.5");
		Assert.Contains("at (10.00, -1.04)", game.Show("car"));
		// next here loads mainpage, whose intro must settle at the same positions as on first
		// launch.
		Assert.Contains("loaded mainpage", game.Do("tap next", "wait 0.22"));
		game.Do("wait 7.5");
		Assert.Contains("at (0.57, 1.04)", game.Show("title"));
		Assert.Contains("at (2.68, -1.25)", game.Show("Play"));
	}
}
