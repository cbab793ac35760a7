/*
 * Serializable pairing of a lock mode with an unlock count, used as the element type of
 * PetLockInfo.worlds.
 */
using System;

[Serializable]
public class LevelLockInfo
{
	public LockMode lockMode;

	public int unlockCount;
}
