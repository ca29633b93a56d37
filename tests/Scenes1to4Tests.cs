/*
 * Plays scenes 1 to 4 through Play's host commands, checking the positions, active states and
 * component flags that the game scripts reach after timed waits. Each scene test taps buttons in
 * the order the scripts enable them and ends by tapping next, then checks that the following scene
 * loads. Some tests seed GameManager.Instance counters before loading, to show that entering the
 * scene sets them back to zero. Two tests check reusable effects by enabling objects directly
 * through Host.Find.
 */
using UnityEngine;
using Xunit;

public class Scenes1to4Tests
{
	[Fact]
	public void Scene1HenLaysAndTheRailCarriesTheEggsInTwoRounds()
	{
		var game = new Play("scene1");
		game.Do("tap hen1", "wait 0.4");
		// 0.4 s after the hen tap the overlay is up. By 0.7 s hen2 has replaced hen1 and the off
		// button is enabled.
		Assert.StartsWith("fadingobj: active", game.Show("fadingobj"));
		game.Do("wait 0.3");
		Assert.StartsWith("hen2: active", game.Show("hen2"));
		Assert.StartsWith("hen1: inactive", game.Show("hen1"));
		Assert.Contains("tk2dButton on", game.Show("off"));
		game.Do("wait 1.7");
		// The overlay switches itself off by 2.4 s after the tap.
		Assert.StartsWith("fadingobj: inactive", game.Show("fadingobj"));

		// The first off tap moves the rail to x 2.40 and shows off again with on hidden. egg-8's
		// BoxCollider is enabled by then.
		game.Do("tap off", "wait 3.7");
		Assert.Contains("at (2.40, 0.00)", game.Show("rail"));
		Assert.StartsWith("on: inactive", game.Show("on"));
		Assert.StartsWith("off: active", game.Show("off"));
		Assert.Contains("BoxCollider on", game.Show("egg-8"));

		// The second round carries the rail to 12.00 and brings next in to x 3.75.
		game.Do("tap off", "wait 6.8");
		Assert.Contains("at (12.00, 0.00)", game.Show("rail"));
		Assert.Contains("at (3.75, 0.00)", game.Show("next"));
		Assert.Contains("loaded scene2", game.Do("tap next", "wait 0.02"));
	}

	[Fact]
	public void FadingOverlayFadesAgainEachTimeItIsEnabled()
	{
		var game = new Play("scene1");
		game.Do("tap hen1", "wait 0.4");
		Assert.Contains("alpha 0.95", game.Show("fadingobj"));
		game.Do("wait 2");
		// Re-enabling the overlay after it has switched itself off must restart its timer. It is
		// still active at 1.98 s and inactive at 2.00 s, so no time carries over from the first
		// showing.
		Host.Find("fadingobj").SetActive(true);
		game.Do("wait 1.98");
		Assert.StartsWith("fadingobj: active", game.Show("fadingobj"));
		game.Do("wait 0.02");
		Assert.StartsWith("fadingobj: inactive", game.Show("fadingobj"));
	}

	[Fact]
	public void Scene2IncubatorHatchesTheEggs()
	{
		// Both counters are seeded with 5 so that the assert below shows scene2 resets them on
		// entry.
		GameManager.Instance.m_egg = GameManager.Instance.chk_int = 5;
		var game = new Play("scene2");
		Assert.Equal(0, GameManager.Instance.m_egg + GameManager.Instance.chk_int);
		// The door button only turns on once b_of has brought the rail to x 2.67.
		game.Do("tap b_of", "wait 2.6");
		Assert.Contains("at (2.67, 0.00)", game.Show("rail"));
		Assert.Contains("tk2dButton on", game.Show("door"));

		game.Do("tap door", "wait 2.4");
		Assert.Contains("scale (1.00, 0.01)", game.Show("door"));
		Assert.Contains("BoxCollider on", game.Show("egg-8"));
		Assert.Contains("SpriteRenderer on", game.Show("hand_8"));

		// After the m_on tap, cr_eg is active at 3.2 s, and at 8.5 s chk_eg has replaced ch_eg.
		// m_of stays disabled for about another half second.
		game.Do("tap m_on", "wait 3.2");
		Assert.StartsWith("cr_eg: active", game.Show("cr_eg"));
		game.Do("wait 5.3");
		Assert.StartsWith("ch_eg: inactive", game.Show("ch_eg"));
		Assert.StartsWith("chk_eg: active", game.Show("chk_eg"));
		Assert.Contains("tk2dButton off", game.Show("m_of"));
		game.Do("wait 0.5");
		Assert.Contains("tk2dButton on", game.Show("m_of"));

		game.Do("tap m_of", "wait 2.1");
		// line-1 has zero height 2.1 s after the m_of tap and is unchanged 3 s later, so it stops
		// instead of looping.
		string line = game.Show("line-1");
		Assert.Contains("scale (1.00, 0.00)", line);
		game.Do("wait 3");
		Assert.Equal(line, game.Show("line-1"));
		Assert.StartsWith("d1: inactive", game.Show("d1"));
		Assert.Contains("tk2dButton on", game.Show("door1"));

		// Opening door1 enables cr8's collider and swaps b_of for off_b for the exit run.
		game.Do("tap door1", "wait 2.4");
		Assert.Contains("BoxCollider on", game.Show("cr8"));
		Assert.StartsWith("off_b: active", game.Show("off_b"));
		Assert.StartsWith("b_of: inactive", game.Show("b_of"));

		game.Do("tap off_b", "wait 2.4");
		// off_b runs the rail out to x -6.63, and 3.5 s later next has moved to (4.00, 0.52).
		Assert.Contains("at (-6.63, 0.00)", game.Show("rail"));
		game.Do("wait 3.5");
		Assert.Contains("at (4.00, 0.52)", game.Show("next"));
		Assert.Contains("loaded scene3", game.Do("tap next", "wait 0.22"));
	}

	[Fact]
	public void ScaleEffectPulsesFromTheScaleItIsEnabledWith()
	{
		var game = new Play("scene2");
		// The custom scale is set before enabling, so the pulse must use it as its base. The peak
		// of +0.2 on each axis is looked for across the show, the wait and the show, so no exact
		// frame is needed. After that the scale falls by 0.1 per half second back to exactly (0.5,
		// 0.7).
		var egg = Host.Find("chk_eg");
		egg.transform.localScale = new Vector3(0.5f, 0.7f, 1);
		egg.SetActive(true);
		Assert.Contains("scale (0.70, 0.90)", game.Show("chk_eg") + game.Do("wait 1") + game.Show("chk_eg"));
		game.Do("wait 0.5");
		Assert.Contains("scale (0.60, 0.80)", game.Show("chk_eg"));
		game.Do("wait 0.5");
		Assert.Contains("scale (0.50, 0.70)", game.Show("chk_eg"));
	}

	[Fact]
	public void Scene3ChicksGrowIntoHensWithoutInput()
	{
		var game = new Play("scene3");
		// No taps are made: 17 s of waiting alone must leave all five hen objects active, each
		// with at least one of its chk_move, chk_feed or l_chk objects inactive.
		game.Do("wait 17");
		for (int i = 0; i < 5; i++)
		{
			Assert.StartsWith("hen" + i + ": active", game.Show("hen" + i));
			Assert.Contains("inactive", game.Show("chk_move" + i) + game.Show("chk_feed" + i) + game.Show("l_chk" + i));
		}
		Assert.Contains("Animator off", game.Show("seed_anim1"));
		Assert.Contains("Animator off", game.Show("seed_anim2"));
		Assert.Contains("at (4.24, -2.52)", game.Show("next"));
		Assert.Contains("loaded scene4", game.Do("tap next", "wait 0.32"));
	}

	[Fact]
	public void Scene4CutsTwoHensThenOffersNext()
	{
		// hen_int is seeded with 5 so that the next assert shows scene4 zeroes it.
		GameManager.Instance.hen_int = 5;
		var game = new Play("scene4");
		Assert.Equal(0, GameManager.Instance.hen_int);
		// Same cycle for hen1 and hen2: on_b moves the hen to x 6.96, m_on sends light to x 0.29,
		// and m_of stays disabled until about 4.3 s after the m_on tap. After the m_of tap, light
		// returns to x -0.61 and the wheel stops.
		for (int hen = 1; hen <= 2; hen++)
		{
			game.Do("tap on_b", "wait 2.3");
			Assert.Contains("at (6.96, 0.00)", game.Show("hen" + hen));
			Assert.Contains("tk2dButton on", game.Show("m_on"));

			game.Do("tap m_on", "wait 1");
			Assert.Contains("at (0.29, 0.93)", game.Show("light"));
			game.Do("wait 3.2");
			Assert.Contains("tk2dButton off", game.Show("m_of"));
			game.Do("wait 0.1");
			Assert.Contains("tk2dButton on", game.Show("m_of"));

			game.Do("tap m_of", "wait 0.7");
			string wheel = game.Show("wheel");
			Assert.Contains("at (-0.61, 0.93)", game.Show("light"));
			game.Do("wait 1.6");
			// The wheel's line is unchanged 1.6 s later, so it has stopped turning.
			Assert.Equal(wheel, game.Show("wheel"));
			Assert.Contains("at (-0.61, 0.93)", game.Show("light"));
			Assert.Contains("at (6.88, -1.18)", game.Show("cut_h" + hen));
		}
		// After two hens, on_b and m_of both stay disabled and next is offered.
		Assert.Contains("tk2dButton off", game.Show("on_b"));
		Assert.Contains("tk2dButton off", game.Show("m_of"));
		Assert.Contains("at (4.03, 0.07)", game.Show("next"));
		Assert.Contains("loaded scene5", game.Do("tap next", "wait 0.22"));
	}
}
