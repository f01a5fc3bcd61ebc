/*
 * Each test starts the game clean through Player, plays the first song, then pushes one rule to
 * its edge: the stars Menu.Win gives for a hit ratio, the 0 to 100 range of Performance and its
 * single loss, and a released bill that slides back unspent.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, at their edges.
/// </summary>
public class RuleTests
{
	[Fact]
	public void WinGivesStarsByHitRatioAt33And66And90Percent()
	{
		Player.Start();
		Player.PlaySong(0);
		// Each threshold is paired with the value just below it, so 0.3299 must still give 0 stars
		// and 0.33 gives 1.
		float[] ratios = {0f, 0.3299f, 0.33f, 0.6599f, 0.66f, 0.8999f, 0.9f, 1f};
		int[] stars = {0, 0, 1, 1, 2, 2, 3, 3};
		for (int i = 0; i < ratios.Length; i++)
		{
			Menu.Win(ratios[i]);
			Assert.Equal(stars[i], Songs.songs[0].stars);
			Assert.Equal(stars[i] > 0 ? "full star" : "empty star", Player.Find<StarsCanvas>("Win Stars").stars[0].sprite.name);
		}
	}

	[Fact]
	public void PerformanceStaysWithin0And100AndLosesOnlyOnceAtZero()
	{
		Player.Start();
		Player.PlaySong(0);
		for (int i = 0; i < 30; i++)
		{
			Player.Run("key Q");
		}
		Assert.Equal(100, Performance.amount);
		Assert.Equal(1f, GameMusic.source.volume);
		for (int i = 0; i < 24; i++)
		{
			Player.Run("key W");
		}
		// Each W press takes 4 here, since 100 − 24 × 4 = 4; three more would reach −8 unless held
		// at 0.
		Assert.Equal(4, Performance.amount);
		Assert.Equal(Menu.States.playing, Menu.state);
		Player.Run("key W", "key W", "key W");
		Assert.Equal(0, Performance.amount);
		Assert.Equal(1, Player.Count("changing state to lost"));
		Assert.Equal(2, Player.Count("interstitial shown"));
	}

	[Fact]
	public void ABillReleasedBelowTheBarrierSlidesBackAndIsRemovedUnspent()
	{
		Player.Start();
		Player.PlaySong(0);
		// The bill is dragged from −3.5 up to −2 and released; it must stay near −2 at first and
		// be gone 0.2 seconds later.
		Player.Run("key H", "wait 3.5", "touch 0 -3.5", "move 0 -2", "release");
		Transform bill = GameObject.Find("Folded Bill(Clone)").transform;
		Assert.InRange(bill.position.y, -2.1f, -1.9f);
		Player.Run("wait 0.2");
		Assert.Null(GameObject.Find("Folded Bill(Clone)"));
		Assert.Equal(0, Spent.amount);
	}
}
