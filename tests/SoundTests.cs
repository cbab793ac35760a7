/*
 * Tests for the music and effect volumes. Music() builds a Soundtrack whose AudioSource carries a
 * clip with the given name and runs one frame so the component can start. The device's media
 * player binding is switched on and off to check that the game's music hands playback over and
 * takes it back.
 */
using UnityEngine;
using Xunit;

public class SoundTests : SceneTest
{
	readonly GameplayInfo info;

	public SoundTests() => info = new GameObject("GameInfo").AddComponent<GameplayInfo>();

	static Soundtrack Music(string track)
	{
		Soundtrack music = Add<Soundtrack>("Music");
		music.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = track };
		Engine.Step(1);
		return music;
	}

	[Fact]
	public void SoundtrackKeepsOneMusicObjectAndPlaysIt()
	{
		Soundtrack first = Music("Theme");
		// The kept music object renames itself and starts playing.
		Assert.Equal("Soundtrack", first.name);
		Assert.True(first.audio.isPlaying);
		Assert.False(info.isPlayingIPodMusic);

		Soundtrack copy = Music("Theme");
		// A second object with the same clip destroys itself; Unity's bool conversion reads a
		// destroyed object as false.
		Assert.False(copy);
		Assert.True(first);

		Soundtrack other = Music("Other");
		// A different clip replaces the first object instead.
		Assert.False(first);
		Assert.Equal("Soundtrack", other.name);
	}

	[Fact]
	public void DevicesMusicTakesOverAndHandsBackWithinASecond()
	{
		MediaPlayerBinding.play();
		Soundtrack music = Music("Theme");
		Assert.False(music.audio.isPlaying);
		Assert.True(info.isPlayingIPodMusic);

		MediaPlayerBinding.pause();
		// Within 55 frames of the device pausing, the game's music resumes.
		Engine.Step(55);
		Assert.True(music.audio.isPlaying);
		Assert.False(info.isPlayingIPodMusic);

		MediaPlayerBinding.play();
		Engine.Step(55);
		Assert.False(music.audio.isPlaying);
		Assert.True(MediaPlayerBinding.isPlaying());
		// When the game hands back, the device's music is set to repeat all.
		Assert.Equal(MusicRepeatMode.All, MediaPlayerBinding.repeatMode);
		Assert.True(info.isPlayingIPodMusic);
	}

	[Fact]
	public void MusicAndEffectsFollowTheirVolumes()
	{
		Soundtrack music = Music("Theme");
		SoundVolumeUpdate effect = Add<SoundVolumeUpdate>("Effect");
		effect.gameObject.AddComponent<AudioSource>();
		effect.volumeMultiplier = 0.5f;
		GameplayInfo.musicVolume = 0.3f;
		GameplayInfo.effectsVolume = 0.8f;
		Engine.Step(1);

		Assert.Equal(0.3f, music.audio.volume);
		// Effect volume is the global 0.8 times the object's 0.5 multiplier, which gives 0.4.
		Assert.Equal(0.4f, effect.audio.volume);
	}
}
