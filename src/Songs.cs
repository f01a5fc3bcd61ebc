using UnityEngine;

/// <summary>
/// The song list. Each song's stars and purchase are kept in PlayerPrefs under a key followed by
/// the song's index.
/// </summary>
public class Songs
{
	public static Song[] songs =
	{
		new Song ("Author One", "Song One", 0,
			new SongNotes (
				new float[] {1f, 5.75f, 10.5f, 15.25f, 16.2f, 20.95f},
				new float[] {3.85f, 4.8f, 9.55f, 14.3f, 19.05f, 20f},
				new float[] {2.9f, 7.65f, 8.6f, 13.35f, 18.1f, 22.85f},
				new float[] {1.95f, 6.7f, 11.45f, 12.4f, 17.15f, 21.9f}
			)),
		new Song ("Author Two", "Song Two", 2,
			new SongNotes (
				new float[] {1f, 5.65f, 10.3f, 14.95f, 15.88f, 20.53f, 25.18f, 29.83f},
				new float[] {3.79f, 4.72f, 9.37f, 14.02f, 18.67f, 19.6f, 24.25f, 28.9f},
				new float[] {2.86f, 7.51f, 8.44f, 13.09f, 17.74f, 22.39f, 23.32f, 27.97f},
				new float[] {1.93f, 6.58f, 11.23f, 12.16f, 16.81f, 21.46f, 26.11f, 27.04f}
			)),
		new Song ("Author Three", "Song Three", 5,
			new SongNotes (
				new float[] {1f, 5.5f, 10f, 14.5f, 15.4f, 19.9f, 24.4f, 28.9f, 29.8f, 34.3f},
				new float[] {3.7f, 4.6f, 9.1f, 13.6f, 18.1f, 19f, 23.5f, 28f, 32.5f, 33.4f},
				new float[] {2.8f, 7.3f, 8.2f, 12.7f, 17.2f, 21.7f, 22.6f, 27.1f, 31.6f, 36.1f},
				new float[] {1.9f, 6.4f, 10.9f, 11.8f, 16.3f, 20.8f, 25.3f, 26.2f, 30.7f, 35.2f}
			))
	};

	public static int currentSongNr;

	public static int nrOfSongs
	{
		get { return songs.Length; }
	}

	public static Song currentSong
	{
		get { return songs [currentSongNr]; }
	}

	public static void ResetStats ()
	{
		foreach (Song song in songs)
		{
			song.stars = 0;
		}
	}

	public class Song
	{
		public static readonly string PURCHASED_KEY = "purchased";
		private static readonly string STARS_KEY = "stars";

		public string author;
		public string name;
		public int price;
		public SongNotes notes;

		public Song (string author, string name, int price, SongNotes notes)
		{
			this.author = author;
			this.name = name;
			this.price = price;
			this.notes = notes;
		}

		private int index
		{
			get { return System.Array.IndexOf (songs, this); }
		}

		public int stars
		{
			get { return PlayerPrefs.GetInt (STARS_KEY + index, 0); }
			set { PlayerPrefs.SetInt (STARS_KEY + index, value); }
		}

		public bool purchased
		{
			get { return PlayerPrefs.GetInt (PURCHASED_KEY + index, 0) == 1; }
			set { PlayerPrefs.SetInt (PURCHASED_KEY + index, value ? 1 : 0); }
		}
	}

	/// <summary>
	/// Four tracks of note times in seconds on the song clock, each already less Note.DURATION, so
	/// a note spawns at its time and reaches its button DURATION later.
	/// </summary>
	public class SongNotes
	{
		private readonly float[][] tracks;
		private readonly int[] next;
		public readonly int totalNotes;

		public SongNotes (float[] track1, float[] track2, float[] track3, float[] track4)
		{
			tracks = new float[][] {track1, track2, track3, track4};
			next = new int[tracks.Length];
			totalNotes = track1.Length + track2.Length + track3.Length + track4.Length;
		}

		public void Restart ()
		{
			System.Array.Clear (next, 0, next.Length);
		}

		/// <summary>
		/// The earliest note not yet given, its track index as color; once none is left, spawning is
		/// false and the time never comes.
		/// </summary>
		public float NextNoteTime (out int color, out bool spawning)
		{
			color = -1;
			for (int i = 0; i < tracks.Length; i++)
			{
				if (next [i] < tracks [i].Length && (color == -1 || tracks [i] [next [i]] < tracks [color] [next [color]]))
				{
					color = i;
				}
			}

			spawning = color != -1;
			if (!spawning)
			{
				color = 0;
				return float.MaxValue;
			}
			return tracks [color] [next [color]++];
		}
	}
}
