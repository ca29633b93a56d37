/*
 * Plays scenes 5 to 8, where progress within a scene is counted in GameManager fields and in the
 * PlayerPrefs keys "itm" and "petie". Scenes 6 and 7 reload themselves once between two rounds,
 * raising itm from 1 to 3. Scene 8 reloads after each of its first five patties. The tests
 * therefore check the saved value after every round, and whether a reload was printed.
 * Collision-driven steps are fed with the host's hit command, and two tests retag objects to show
 * that a hit needs both tags.
 */
using UnityEngine;
using Xunit;

public class Scenes5to8Tests
{
	/// <summary>
	/// Sends one hit between blade and each feather from first to last inclusive and joins what
	/// they print. With first greater than last nothing is sent and the result is empty.
	/// </summary>
	static string Hit(Play game, int first, int last)
	{
		string printed = "";
		for (int i = first; i <= last; i++)
			printed += game.Do("hit blade feather-" + i);
		return printed;
	}

	[Fact]
	public void Scene5PlucksFourHensInRounds()
	{
		// Both counters are seeded to 5 so that the next assert shows scene5 resets them.
		GameManager.Instance.fethr_int = GameManager.Instance.hen_move = 5;
		var game = new Play("scene5");
		Assert.Equal(0, GameManager.Instance.fethr_int + GameManager.Instance.hen_move);
		game.Do("tap razer-button", "wait 2.7");
		Assert.Contains("at (-0.06, 0.19)", game.Show("stand"));
		Assert.Contains("tk2dButton on", game.Show("off-button"));

		game.Do("tap off-button", "wait 6.6");
		Assert.Contains("at (-0.20, 0.87)", game.Show("hen_ary1"));
		Assert.Contains("at (-1.24, 0.00)", game.Show("blade-stand"));
		// Cuts the first hen's four feathers. 3.3 s later each has fallen to y -4.32 and fethr_int
		// has counted 4.
		Hit(game, 1, 4);
		game.Do("wait 3.3");
		for (int i = 1; i <= 4; i++)
			Assert.Contains(", -4.32)", game.Show("feather-" + i));
		Assert.Equal(4, GameManager.Instance.fethr_int);
		string blade = game.Show("blade");
		// The wait prints nothing and the blade's line is unchanged 0.1 s later, so the blade is
		// still once the round is done.
		Assert.Equal(blade, game.Do("wait 0.1") + game.Show("blade"));
		Assert.Contains("at (8.00, 0.00)", game.Show("chain1"));
		Assert.Contains("at (1.88, 0.00)", game.Show("blade-stand"));
		Assert.Contains("tk2dButton on", game.Show("off-button"));
		Assert.Contains("SpriteRenderer on", game.Show("hand"));

		game.Do("tap off-button", "wait 6.6");
		Assert.Contains("at (-0.20, 0.87)", game.Show("hen_ary2"));
		// next is already offered at x 4.03 after this second hen, yet feathers 9 to 16 still move
		// chain3, chain4 and the stand out.
		Hit(game, 5, 8);
		game.Do("wait 4.7");
		Assert.Contains("at (8.00, 0.00)", game.Show("chain2"));
		Assert.Contains("at (4.03, 0.00)", game.Show("next"));

		Hit(game, 9, 16);
		game.Do("wait 5.8");
		Assert.Contains("at (8.00, 0.00)", game.Show("chain3"));
		Assert.Contains("at (8.00, 0.00)", game.Show("chain4"));
		Assert.Contains("at (8.00, 0.19)", game.Show("stand"));
		Assert.Contains("at (-4.07, 0.38)", game.Show("blade-button"));
		// Leaving scene5 saves itm as 1 for scene6.
		Assert.Contains("loaded scene6", game.Do("tap next", "wait 0.22"));
		Assert.Equal(1, PlayerPrefs.GetInt("itm"));
	}

	[Fact]
	public void BladeCutsOnlyFeathersAndOnlyAsTheBlade()
	{
		var game = new Play("scene5");
		// Untagging feather-1 must stop its cut, and untagging the blade must stop feather-2's.
		// Neither feather falls, and fethr_int stays 0.
		Host.Find("feather-1").tag = "Untagged";
		Hit(game, 1, 1);
		game.Do("wait 0.3");
		Host.Find("blade").tag = "Untagged";
		Hit(game, 2, 2);
		game.Do("wait 2");
		Assert.Equal(0, GameManager.Instance.fethr_int);
		Assert.DoesNotContain("-4.32", game.Show("feather-1") + game.Show("feather-2"));
	}

	[Fact]
	public void Scene6MincesTwoBowlsThenOffersNext()
	{
		var game = new Play("scene6", "itm", 1);
		// A hit made straight after the of_b tap, before the wait, is answered with can't touch.
		Assert.Contains("can't touch", game.Do("tap of_b", "hit p_colider chick-pc-1"));
		for (int round = 2; round <= 3; round++)
		{
			game.Do("wait 2.7");
			Assert.Contains("BoxCollider on", game.Show("chick-pc-4"));
			// Dropping chick-pc-1 on p_colider reparents it to stand at (-2.51, -1.51) and sets
			// bowl_move to 1.
			game.Do("hit p_colider chick-pc-1", "wait 1");
			Assert.Contains("at (-2.51, -1.51)", game.Show("chick-pc-1"));
			Assert.Equal("stand", Host.Find("chick-pc-1").transform.parent.gameObject.name);
			Assert.Equal(1, GameManager.Instance.bowl_move);
			Assert.Contains("tk2dButton on", game.Show("on"));

			// The host's send command calls bowl_work_call directly, which moves bowl1 to x 1.62.
			game.Do("send scene6 bowl_work_call", "wait 3.8");
			Assert.Contains("at (1.62, -1.79)", game.Show("bowl1"));
			Assert.Contains("tk2dButton on", game.Show("on"));
			// off stays disabled until about 10.3 s after on. By then chick-pc-4 has zero width
			// and meat1 is at full scale.
			game.Do("tap on", "wait 10.1");
			Assert.Contains("tk2dButton off", game.Show("off"));
			game.Do("wait 0.2");
			Assert.Contains("tk2dButton on", game.Show("off"));
			Assert.Contains("scale (0.00, 1.00)", game.Show("chick-pc-4"));
			Assert.Contains("scale (1.00, 1.00)", game.Show("meat1"));

			game.Do("tap off", "wait 3.4");
			Assert.Contains("at (8.00, -1.79)", game.Show("bowl1"));
			// After round 2, itm is 2 and the scene reloads with bowl_move back at 0, so of_b must
			// be tapped again. After round 3, itm is 3, there is no reload, and next appears.
			string printed = game.Do("wait 0.2");
			Assert.Equal(round, PlayerPrefs.GetInt("itm"));
			Assert.Equal(round == 2, printed.Contains("loaded scene6"));
			if (round == 2)
			{
				Assert.Equal(0, GameManager.Instance.bowl_move);
				game.Do("tap of_b");
			}
		}
		game.Do("wait 0.5");
		Assert.Contains("at (4.08, -1.10)", game.Show("next"));
		Assert.Contains("loaded scene7", game.Do("tap next", "wait 0.22"));
		// Moving on resets itm to 1 for scene7.
		Assert.Equal(1, PlayerPrefs.GetInt("itm"));
	}

	[Fact]
	public void MincerTakesOnlyChickPiecesAsTheMincer()
	{
		var game = new Play("scene6", "itm", 1);
		game.Do("tap of_b", "wait 2.7");
		// As with the blade: an untagged piece, or an untagged p_colider, leaves bowl_move at 0,
		// chick-pc-2 under piece1 and on disabled.
		Host.Find("chick-pc-1").tag = "Untagged";
		game.Do("hit p_colider chick-pc-1", "wait 0.3");
		Host.Find("p_colider").tag = "Untagged";
		game.Do("hit p_colider chick-pc-2", "wait 1");
		Assert.Equal(0, GameManager.Instance.bowl_move);
		Assert.Equal("piece1", Host.Find("chick-pc-2").transform.parent.gameObject.name);
		Assert.Contains("tk2dButton off", game.Show("on"));
	}

	[Fact]
	public void Scene7CoatsTwoBowlsAtThreeStops()
	{
		var game = new Play("scene7", "itm", 1);
		// In each round bowl1 visits three stops at these x values, where buttons on1 to on3 bring
		// in salt, cornflour and crumbs in turn. A fourth of_b tap then ends the round.
		string[] x = { "-2.09", "0.51", "3.24" }, ingredient = { "salt", "cornflour", "crumbs" };
		for (int round = 2; round <= 3; round++)
		{
			for (int stop = 1; stop <= 3; stop++)
			{
				game.Do("tap of_b", "wait 3");
				Assert.Contains("at (" + x[stop - 1] + ", -1.88)", game.Show("bowl1"));
				Assert.Contains("tk2dButton on", game.Show("on" + stop));
				game.Do("tap on" + stop, "wait 3.8");
				Assert.Contains("scale (1.00, 1.00)", game.Show(ingredient[stop - 1]));
				Assert.Contains("tk2dButton on", game.Show("off" + stop));
				game.Do("tap off" + stop, "wait 0.4");
			}
			string printed = game.Do("tap of_b", "wait 3");
			Assert.Equal(round, PlayerPrefs.GetInt("itm"));
			Assert.Equal(round == 2, printed.Contains("loaded scene7"));
		}
		Assert.Contains("at (7.00, -1.88)", game.Show("bowl1"));
		game.Do("wait 0.5");
		Assert.Contains("at (4.08, -1.10)", game.Show("next"));
		Assert.Contains("loaded scene8", game.Do("tap next", "wait 0.22"));
		// Leaving scene7 saves petie as 1 for scene8.
		Assert.Equal(1, PlayerPrefs.GetInt("petie"));
	}

	[Fact]
	public void Scene8ShapesSixPatties()
	{
		var game = new Play("scene8", "petie", 1);
		// A single off_b tap brings in the tray and bowl. After that, each patty takes m_off, s_on
		// and s_of in that order.
		game.Do("tap off_b", "wait 4.8");
		for (int patty = 1; patty <= 6; patty++)
		{
			Assert.Contains("at (2.81, -2.00)", game.Show("tray"));
			Assert.Contains("at (-2.52, -1.71)", game.Show("bowl"));
			Assert.Contains("tk2dButton on", game.Show("m_off"));
			game.Do("tap m_off", "wait 3.2");
			// m_off moves paitte{n} onto stand. s_on then hides it and shows Tpaitte{n}.
			Assert.Equal("stand", Host.Find("paitte" + patty).transform.parent.gameObject.name);
			Assert.Contains("tk2dButton on", game.Show("s_on"));
			game.Do("tap s_on", "wait 4.2");
			Assert.StartsWith("paitte" + patty + ": inactive", game.Show("paitte" + patty));
			Assert.Contains("SpriteRenderer on", game.Show("Tpaitte" + patty));
			Assert.Contains("tk2dButton on", game.Show("s_of"));
			// s_of saves petie as patty + 1 and reloads for patties 1 to 5. After a reload the
			// next tray-patty is shown and the next dough is hidden.
			string printed = game.Do("tap s_of", "wait 1.8");
			Assert.Equal(patty + 1, PlayerPrefs.GetInt("petie"));
			Assert.Equal(patty < 6, printed.Contains("loaded scene8"));
			if (patty < 6)
			{
				Assert.Contains("SpriteRenderer on", game.Show("tray-patty" + (patty + 1)));
				Assert.StartsWith("dough" + (patty + 1) + ": inactive", game.Show("dough" + (patty + 1)));
			}
		}
		game.Do("wait 0.5");
		Assert.Contains("at (4.08, -1.10)", game.Show("next"));
		Assert.Contains("loaded scene9", game.Do("tap next", "wait 0.22"));
		// Leaving scene8 sets petie back to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("petie"));
	}
}
