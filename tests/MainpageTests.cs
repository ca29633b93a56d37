/*
 * Drives the main page from launch: once the intro has settled, the title and Play button rest at
 * fixed positions, Rate and More each print one open-url line, and tapping Play plays the click
 * and particle effect before loading scene1.
 */
using UnityEngine;
using Xunit;

public class MainpageTests
{
	[Fact]
	public void IntroSettlesAndPlayLoadsScene1()
	{
		var game = new Play();
		game.Do("wait 7.5");
		Assert.Contains("at (0.57, 1.04)", game.Show("title"));
		Assert.Contains("at (2.68, -1.25)", game.Show("Play"));
		Assert.Contains("AudioSource playing", game.Show("bg_sound"));
		Assert.Equal("open url \"\"\nopen url \"\"\n", game.Do("tap Rate", "tap More").Replace("\r", ""));

		game.Do("tap Play", "wait 0.28");
		Assert.Contains("AudioSource playing", game.Show("click"));
		Assert.Contains("ParticleSystem playing", game.Show("Hit_01"));
		// The scene index is still 0 at 0.28 s after the tap, and the load lands within the next
		// 0.04 s.
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("loaded scene1", game.Do("wait 0.04"));
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("AudioSource playing", game.Show("bg_sound"));
	}
}
