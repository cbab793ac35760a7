/*
 * Keeps one music object named "Soundtrack" alive across scenes and switches between the game
 * track and the device's music. At Start, a new object playing the same clip as the existing one
 * destroys itself, so playback continues without a restart; a different clip replaces the old
 * object. Update applies the music volume and, at most once per delaySwitch seconds of real time,
 * stops the game track while device music plays or restarts it when none does.
 */
using System;
using UnityEngine;

[Serializable]
public class Soundtrack : MonoBehaviour
{
	public bool dontDestroyOnLoad;

	public GameplayInfo gameplayInfo;

	private float lastSwitch;

	private float delaySwitch;

	public Soundtrack()
	{
		delaySwitch = 1F;
	}

	public virtual void Start()
	{
		// The temporary name keeps the Find below from returning this object itself.
		name = "TempSoundtrack";
		gameplayInfo = GameplayInfo.GetInstance();
		GameObject soundtrack = GameObject.Find("Soundtrack");
		if (soundtrack != null)
		{
			string platformSoundtrackName = ((AudioSource)soundtrack.GetComponent(typeof(AudioSource))).clip.name;
			string thisSoundtrackName = audio.clip.name;
			if (platformSoundtrackName == thisSoundtrackName)
			{
				UnityEngine.Object.Destroy(gameObject);
			}
			else
			{
				UnityEngine.Object.Destroy(soundtrack);
				name = "Soundtrack";
				UnityEngine.Object.DontDestroyOnLoad(gameObject);
			}
		}
		else
		{
			name = "Soundtrack";
			if (dontDestroyOnLoad)
			{
				UnityEngine.Object.DontDestroyOnLoad(this);
			}
		}

		// Plays the game music unless either check reports device music playing.
		if (!(MediaPlayerBinding.isPlaying()) && !(MediaPlayerBinding.isiPodMusicPlaying()))
		{
			audio.Play();
			if (gameplayInfo)
				gameplayInfo.isPlayingIPodMusic = false;
		}
		else if (gameplayInfo)
			gameplayInfo.isPlayingIPodMusic = true;
	}

	public virtual void Update()
	{
		audio.volume = GameplayInfo.musicVolume;
		// Real time is used, so switching keeps working while Time.timeScale is 0. With
		// delaySwitch 1 and lastSwitch 10, the next check happens after 11.
		if (!(Time.realtimeSinceStartup <= lastSwitch + delaySwitch))
		{
			if (audio.isPlaying && (MediaPlayerBinding.isPlaying() || MediaPlayerBinding.isiPodMusicPlaying()))
			{
				audio.Stop();
				MediaPlayerBinding.play();
				MediaPlayerBinding.setRepeatAndShuffle(MusicRepeatMode.All, MusicShuffleMode.Off);
				if (gameplayInfo)
					gameplayInfo.isPlayingIPodMusic = true;
			}
			else if (!audio.isPlaying && !MediaPlayerBinding.isPlaying() && !MediaPlayerBinding.isiPodMusicPlaying())
			{
				audio.Play();
				MediaPlayerBinding.pause();
				if (gameplayInfo)
					gameplayInfo.isPlayingIPodMusic = false;
			}

			// The timestamp is updated whether or not a switch happened, which limits the checks
			// to one per delay.
			lastSwitch = Time.realtimeSinceStartup;
		}
	}
}
