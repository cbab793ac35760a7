/*
 * Checks how the pet dies and what follows: contacts that cut the score, leaving the play area,
 * being stuck, and the two endings of the death coroutine. One ending returns the pet to its
 * start; the other reloads the level and resets the score and counters. The totals in PlayerPrefs
 * are kept across the reload.
 */
using UnityEngine;
using Xunit;

public class DeathTests : LevelTest
{
	[Fact]
	public void EachNewObjectTouchedKeeps94PercentOfTheScore()
	{
		Stand();
		Engine.Step(2);
		Engine.Touch(Player.gameObject, level.wall, Player.transform.position + new Vector3(0.5f, 0, 0));
		Engine.Step(2);

		// (int)(940 × 0.94) = 883. The floor and the wall count as two touches.
		Assert.Equal((int)(940 * 0.94f), level.levelCompletion.scoreInfo.finalScore);
		Assert.Equal(2, level.levelCompletion.scoreInfo.touchCount);
	}

	[Fact]
	public void LeavingThePlayAreaIsAFlyDeathWithItsClipAndCounters()
	{
		// The trigger exit is sent straight to the play area with the pet's collider, as the
		// physics would do when the pet leaves it.
		string log = Log(() => level.playArea.SendMessage("OnTriggerExit", Player.collider, SendMessageOptions.RequireReceiver));

		Assert.True(Player.isDead);
		Assert.True(Player.deadByFly);
		Assert.Contains("PlayOneShot morteFall", log);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.flyDeath", 0));
	}

	[Fact]
	public void APetWithNoGroundForFourSecondsThatStaysInOneUnitCellForASecondIsALockDeath()
	{
		Player.transform.position = new Vector3(7, 3.5f, 0);
		Engine.Touch(Player.gameObject, level.wall, Player.transform.position + new Vector3(0.5f, 0, 0));
		// At 0.02 s a step, 240 steps are 4.8 s, short of the four seconds plus one second in the
		// name; 20 more steps reach 5.2 s.
		Engine.Step(240);
		Assert.False(Player.isDead);

		Engine.Step(20);
		Assert.True(Player.isDead);
	}

	[Fact]
	public void WithoutRestartThePetComesBackToItsStartAfterTheWait()
	{
		Player.deathRestart = false;
		Player.transform.position = new Vector3(3, 4, 0);
		// With these flags, the death is logged with the electric clip and counter.
		string log = Log(() => Player.StartCoroutine(Player.Death(Vector3.zero, false, true, false, false, false)));
		Assert.Contains("PlayOneShot morteEletric1", log);
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.eletricDeaths", 0));
		// After 70 steps (1.4 s) the pet is still dead; by 80 steps it is back at originalPos.
		Engine.Step(70);
		Assert.True(Player.isDead);

		Engine.Step(10);
		Assert.False(Player.isDead);
		Assert.True(Vector3.Distance(Player.originalPos, Player.transform.position) < 0.1f);
		Assert.Equal(960, level.levelCompletion.scoreInfo.finalScore);
		Assert.Equal(1, level.levelCompletion.scoreInfo.deathCount);
	}

	[Fact]
	public void WithRestartTheLevelReloadsAfterTheWait()
	{
		// The old references are kept so the test can show that the reload destroyed them; a
		// destroyed Unity object converts to false.
		PlayerInfo old = Player;
		GameplayInfo oldInfo = level.gameplayInfo;
		oldInfo.modeReplay = true;
		Stand();
		Jump(140, 60);
		Player.transform.position = new Vector3(3, 4, 0);
		Player.StartCoroutine(Player.Death(Vector3.zero, true, false, false, false, false));
		Engine.Step(130);

		Assert.False(old);
		Assert.False(oldInfo.modeReplay);
		Assert.False(Player.isDead);
		Assert.True(Player.transform.position.magnitude < 0.5f);
		Assert.Equal("1001", Application.loadedLevelName);
		Assert.True(Time.timeSinceLevelLoad < 0.1f);
		ScoreInfo score = level.levelCompletion.scoreInfo;
		// After the reload, score and counters are back to their start, while the saved death
		// total still reads 1.
		Assert.Equal((1000, 0, 0, 0), (score.finalScore, score.touchCount, score.jumpCount, score.deathCount));
		Assert.Equal(1, PlayerPrefs.GetInt("PetItOut.totalDeaths", 0));
	}
}
