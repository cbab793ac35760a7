/*
 * Checks menu buttons against a shared GameInfo and an AllMenus. The GameInfo holds GameplayInfo,
 * LevelCompletion and an AudioSource. The AllMenus has three level pages and one axis that slides
 * between an in and an out position. Tests click buttons, step the engine past the click feedback,
 * and compare menu state, pages, loaded level and difficulty.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	readonly LevelCompletion completion;
	readonly GameplayInfo info;
	readonly AllMenus menus;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with its own GameInfo and
	/// menus.
	/// </summary>
	public MenuTests()
	{
		var gameInfo = new GameObject("GameInfo");
		gameInfo.AddComponent<AudioSource>();
		info = gameInfo.AddComponent<GameplayInfo>();
		// The clip name is what the log shows as "PlayOneShot goBack".
		info.goBackSound = new AudioClip { name = "goBack" };
		completion = gameInfo.AddComponent<LevelCompletion>();
		menus = Add<AllMenus>("AllMenus");
		menus.totalLevelPages = 3;
		menus.menus = new[] { new MenuMovementState { axis = new GameObject("MainAxis").transform, mainInPos = new Vector3(0, 0, 1), mainOutPos = new Vector3(-20, 0, 1) } };
	}

	[Fact]
	public void TappedButtonGrowsAndAnswersAgainOnceItsFeedbackEnds()
	{
		menus.state = MenuState.LEVELS;
		LevelArrow arrow = Add<LevelArrow>("Arrow");
		arrow.arrowDirection = ArrowDirection.UP;
		arrow.gameObject.SendMessage("OnClicked");
		Engine.Step(1);
		// After one step the tapped button is scaled to 1.05. The second click falls inside the
		// feedback, so after 10 steps the page has moved only once.
		Assert.Equal(1.05f, arrow.transform.localScale.x);
		arrow.gameObject.SendMessage("OnClicked");

		Engine.Step(10);
		Assert.Equal(1, menus.levelPage);
		Assert.Equal(1, arrow.transform.localScale.x);
		Assert.False(ButtonFeedback.latentAction);
		arrow.gameObject.SendMessage("OnClicked");
		Engine.Step(11);
		// Once latentAction is cleared, a new click turns the page again.
		Assert.Equal(2, menus.levelPage);
	}

	[Theory]
	[InlineData(MenuState.MODES, MenuState.MAIN)]
	[InlineData(MenuState.LEVELS, MenuState.LEVELS)]
	public void BackToMenuSwitchesToMainAfterItsFeedbackWithTheGoBackSound(MenuState from, MenuState to)
	{
		menus.state = from;
		BackToMenu back = Add<BackToMenu>("Back");
		back.allMenus = menus;

		string log = Log(() => back.gameObject.SendMessage("OnClicked"));
		Engine.Step(11);
		Assert.Equal(to, menus.state);
		// From MODES the menu returns to MAIN with the sound and the axis at mainInPos z 1. From
		// LEVELS the state stays the same, with no sound and the axis left at z 0.
		Assert.Equal(from != to, log.Contains("PlayOneShot goBack"));
		Assert.Equal(from != to ? 1 : 0, menus.menus[0].axis.localPosition.z);
	}

	[Fact]
	public void BackToPetsFromTheLevelsMovesTheMenusAway()
	{
		menus.state = MenuState.LEVELS;
		Click(Add<BackToPets>("Back"));
		Engine.Step(10);

		Assert.Equal(MenuState.PETS, menus.state);
		Assert.Equal(new Vector3(-20, 0, 1), menus.menus[0].axis.localPosition);
	}

	[Fact]
	public void LevelArrowWrapsAtBothEnds()
	{
		menus.state = MenuState.LEVELS;
		LevelArrow down = Add<LevelArrow>("Down");
		down.arrowDirection = ArrowDirection.DOWN;
		Click(down);
		Engine.Step(10);
		// With three pages, DOWN from page 0 wraps to 2, and UP (the default direction) from 2
		// wraps to 0.
		Assert.Equal(2, menus.levelPage);

		LevelArrow up = Add<LevelArrow>("Up");
		Click(up);
		Engine.Step(10);
		Assert.Equal(0, menus.levelPage);
	}

	[Fact]
	public void TutorialArrowsTurnAndWrapThePagesAndHideAtTheirEnd()
	{
		TutorialScreens tutorial = Add<TutorialScreens>("Tutorial");
		tutorial.totalPages = 3;
		TutorialArrow down = Add<TutorialArrow>("Down", tutorial.transform);
		down.arrowDirection = ArrowDirection.DOWN;
		TutorialArrow up = Add<TutorialArrow>("Up", tutorial.transform);
		Engine.Step(1);
		// On page 0 the down arrow is moved to z -100.
		Assert.Equal(-100, down.transform.localPosition.z);

		Click(down);
		Assert.Equal(2, tutorial.screenPage);
		Click(up);
		Assert.Equal(0, tutorial.screenPage);
		Click(up);
		// A click right after another does not turn the page; after 40 steps (0.8 s) it does.
		Assert.Equal(0, tutorial.screenPage);
		Engine.Step(40);
		Click(up);
		Assert.Equal(1, tutorial.screenPage);
	}

	[Fact]
	public void BackToMenuInGameSendsTheLevelToLoadingWithItsNumberAndDifficulty()
	{
		Application.LoadLevel("2005");
		BackToMenuInGame back = Add<BackToMenuInGame>("Back", new GameObject("Panel").transform);
		// Each parent is set through the parent setter, which keeps the world values while
		// building the chain.
		back.transform.parent.parent = new GameObject("Screen").transform;
		back.transform.parent.parent.parent = new GameObject("Results").transform;
		back.levelCompletion = completion;
		completion.showResultsScreen = true;
		Click(back);
		Engine.Step(10);

		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("MainMenu", info.targetLevelToLoad);
		Assert.Equal(5, info.lastPlayedLevelNumber);
		Assert.Equal(DifficultyChoice.NORMAL, info.mainMenuInfo.difficultyChoice);
	}

	/// <summary>
	/// A four-digit name holds the difficulty in its first digit and the level in the last three,
	/// e.g. "3020" gives level 20 on HARD. The three-digit "512" is level 512 on KIDS.
	/// </summary>
	[Theory]
	[InlineData("512", 512, DifficultyChoice.KIDS)]
	[InlineData("1001", 1, DifficultyChoice.EASY)]
	[InlineData("3020", 20, DifficultyChoice.HARD)]
	[InlineData("4003", 3, DifficultyChoice.VERYHARD)]
	[InlineData("5012", 12, DifficultyChoice.INSANE)]
	public void LevelNumberGivesTheLastPlayedLevelAndTheDifficulty(string levelName, int lastPlayed, DifficultyChoice difficulty)
	{
		Application.LoadLevel(levelName);

		Assert.Equal(lastPlayed, BackToMenuInGame.GetLastPlayed());
		Assert.Equal(difficulty, info.mainMenuInfo.difficultyChoice);
	}

	[Theory]
	[InlineData(typeof(BoxConfirmButton))]
	[InlineData(typeof(BoxCancelButton))]
	[InlineData(typeof(BoxLogOutButton))]
	public void PopupButtonReportsOneClickOnlyWhileThePopupIsShown(System.Type buttonType)
	{
		// dynamic lets one test call CheckForClick on each of the three button types.
		dynamic button = new GameObject("Button").AddComponent(buttonType);
		Engine.Step(20);
		// A click made before the popup is shown is never reported; once it is shown, a click is
		// reported once and then cleared.
		Click(button);
		Assert.False(button.CheckForClick());

		completion.showPopupMessage = true;
		Click(button);
		Assert.True(button.CheckForClick());
		Assert.False(button.CheckForClick());
	}
}
