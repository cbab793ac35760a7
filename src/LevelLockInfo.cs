using System;

[Serializable]
public class LevelLockInfo
{
	/// <summary>
	/// Interpreted alongside unlockCount; both default to zero.
	/// </summary>
	public LockMode lockMode = default(LockMode);

	public int unlockCount = default(int);
}
