/*
 * The main-menu choices that GameplayInfo keeps; here only the chosen difficulty.
 */
using System;

[Serializable]
public class MainMenuInfo
{
	public DifficultyChoice difficultyChoice;
}
