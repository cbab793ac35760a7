// Stand-in for the device music player plug-in: it plays nothing and keeps whether the player's music
// is playing and the repeat and shuffle modes that it was given.
public enum MusicRepeatMode { All }

public enum MusicShuffleMode { Off }

public static class MediaPlayerBinding
{
	static bool playing;

	public static MusicRepeatMode repeatMode;

	public static MusicShuffleMode shuffleMode;

	public static bool isPlaying() => playing;

	public static bool isiPodMusicPlaying() => playing;

	public static void play() => playing = true;

	public static void pause() => playing = false;

	public static void setRepeatAndShuffle(MusicRepeatMode repeat, MusicShuffleMode shuffle)
	{
		repeatMode = repeat;
		shuffleMode = shuffle;
	}

	internal static void Reset() => playing = false;
}
