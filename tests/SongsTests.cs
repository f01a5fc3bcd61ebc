/*
 * Checks that a song's note lists merge into one time-ordered stream that ends and restarts, and
 * that stars and purchases are saved in PlayerPrefs. Parallel runs are turned off, so tests
 * sharing static song state and PlayerPrefs cannot overlap.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SongsTests
{
	[Fact]
	public void NextNoteTimeGivesEveryNoteInTimeOrderThenEndsAndRestarts()
	{
		// One array per color index; the two notes at 0.5 come from colors 0 and 3 and are
		// expected with color 0 first.
		Songs.SongNotes notes = new Songs.SongNotes(new float[] {0.5f, 2f}, new float[0], new float[] {1f}, new float[] {0.5f});
		int color;
		bool spawning;
		float[] times = new float[4];
		int[] colors = new int[4];
		for (int i = 0; i < 4; i++)
		{
			times[i] = notes.NextNoteTime(out colors[i], out spawning);
			Assert.True(spawning);
		}
		Assert.Equal(new float[] {0.5f, 0.5f, 1f, 2f}, times);
		Assert.Equal(new int[] {0, 3, 2, 0}, colors);
		Assert.Equal(4, notes.totalNotes);

		// Past the last note the stream returns float.MaxValue with spawning false, and stays
		// ended until Restart.
		float end = notes.NextNoteTime(out color, out spawning);
		Assert.False(spawning);
		Assert.Equal(float.MaxValue, end);
		notes.NextNoteTime(out color, out spawning);
		Assert.False(spawning);

		notes.Restart();
		Assert.Equal(0.5f, notes.NextNoteTime(out color, out spawning));
		Assert.True(spawning);
		Assert.Equal(0, color);
	}

	[Fact]
	public void StarsAndPurchasesAreSavedUnderTheSongsKeysAndResetStatsClearsStars()
	{
		PlayerPrefs.DeleteAll();
		Songs.songs[1].purchased = true;
		Songs.songs[2].stars = 3;
		Songs.songs[0].stars = 1;
		// A purchase is stored as 1 under PURCHASED_KEY followed by the song's index.
		Assert.Equal(1, PlayerPrefs.GetInt(Songs.Song.PURCHASED_KEY + 1));
		Assert.False(Songs.songs[2].purchased);
		Assert.Equal(3, Songs.songs[2].stars);

		Songs.ResetStats();
		Assert.All(Songs.songs, song => Assert.Equal(0, song.stars));
		Assert.True(Songs.songs[1].purchased);
	}
}
