/*
 * Serializable pairing of a difficulty choice with an array of LevelLockInfo entries.
 */
using System;

[Serializable]
public class PetLockInfo
{
	public DifficultyChoice difficultyChoice;

	public LevelLockInfo[] worlds;
}
