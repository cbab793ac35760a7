/*
 * Each frame sets the attached audio source's volume to the effects volume times volumeMultiplier;
 * for example, 0.8 × 0.5 = 0.4.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundVolumeUpdate : MonoBehaviour
{
	public float volumeMultiplier;

	public SoundVolumeUpdate()
	{
		volumeMultiplier = 1F;
	}

	public virtual void Update()
	{
		if (audio)
		{
			audio.volume = GameplayInfo.effectsVolume * volumeMultiplier;
		}
	}
}
