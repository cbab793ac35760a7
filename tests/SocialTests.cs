/*
 * Tests for the social buttons: Facebook, Twitter and the Game Center score boards. The
 * constructor gives every test a GameInfo object with GameplayInfo and LevelCompletion, a final
 * score of 700, and a main menu loaded and run for 60 frames. The tests read LevelCompletion's
 * show flags and the captured error log to see what each tap asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SocialTests : SceneTest
{
	readonly LevelCompletion completion;
	readonly GameplayInfo info;

	public SocialTests()
	{
		var gameInfo = new GameObject("GameInfo");
		info = gameInfo.AddComponent<GameplayInfo>();
		completion = gameInfo.AddComponent<LevelCompletion>();
		// This score is what the Game Center theory expects to find saved under the high-score
		// board.
		completion.scoreInfo.finalScore = 700;
		Application.LoadLevel("MainMenu");
		Engine.Step(60);
	}

	static void Tap(Component button)
	{
		Click(button);
		// The extra ten frames let the button's press feedback finish before the test asserts.
		Engine.Step(10);
	}

	[Fact]
	public void FacebookButtonLogsInAndWithoutASessionAsksForTheLoginScreen()
	{
		new GameObject("Facebook").AddComponent<FacebookControl>();
		string log = Log(() => Tap(Add<FacebookButton>("FacebookButton")));

		// With no session, the login fails and the login screen is requested instead of a post.
		Assert.Contains("Facebook -> Login Failed", log);
		Assert.True(completion.showFacebookLogin);
		Assert.False(completion.showFacebookPost);
	}

	[Fact]
	public void FacebookButtonDoesNothingDuringPlayAndAfterItsControlIsGoneNoFailureIsHeard()
	{
		FacebookControl control = new GameObject("Facebook").AddComponent<FacebookControl>();
		Object.DestroyImmediate(control.gameObject);
		// Level "1001" is a play level, where the tap is ignored.
		Application.LoadLevel("1001");
		FacebookButton button = Add<FacebookButton>("FacebookButton");
		Tap(button);
		Assert.False(completion.showFacebookLogin);

		// With the options screen shown, the tap asks for login again, but no failure is logged
		// because the control is gone.
		completion.showOptionsScreen = true;
		Assert.DoesNotContain("Login Failed", Log(() => Tap(button)));
		Assert.True(completion.showFacebookLogin);
	}

	[Fact]
	public void FacebookLoginShowsConnectingForTenSeconds()
	{
		FacebookControl control = Add<FacebookControl>("Facebook");
		Engine.Step(1);
		control.StartCoroutine(control.Login());
		// One frame starts the control, 495 frames later it still shows connecting, and 10 more
		// end it, bracketing ten seconds.
		Engine.Step(495);
		Assert.True(completion.showFacebookConnecting);

		Engine.Step(10);
		Assert.False(completion.showFacebookConnecting);
	}

	[Fact]
	public void TwitterButtonAsksForTheLoginScreenOrWithAStoredLoginForARetryThatALaterLoginWithdraws()
	{
		TwitterButton button = Add<TwitterButton>("TwitterButton");
		Tap(button);
		Assert.True(completion.showTwitterLogin);
		Assert.False(completion.showTwitterRetry);

		completion.tLogin = "pet";
		completion.tPass = "secret";
		Tap(button);
		// With a stored login, the tap asks for a retry and no post.
		Assert.True(completion.showTwitterRetry);
		Assert.False(completion.showTwitterPost);

		// The event's argument replaces the stored login and clears the retry. The logged address
		// percent-encodes the event name and text, with a colon as %3A, a space as %20 and the
		// ampersand as %26.
		string log = Log(() => button.SendMessage("loginDidSucceedEvent", "pet & co", SendMessageOptions.RequireReceiver));
		Assert.Contains("OpenURL https://www.studio.example/message.php?m=loginDidSucceedEvent%3A%20pet%20%26%20co", log);
		Assert.Equal("pet & co", completion.tLogin);
		Assert.False(completion.showTwitterRetry);
	}

	[Theory]
	[InlineData("MainMenu", MenuState.MAIN, GameCenterTarget.RANKING, "all")]
	[InlineData("MainMenu", MenuState.LEVELS, GameCenterTarget.RANKING, GameCenterWrapper.ldbrd_HighScore)]
	[InlineData("1001", MenuState.MAIN, GameCenterTarget.RANKING, GameCenterWrapper.ldbrd_HighScore)]
	[InlineData("MainMenu", MenuState.OPTIONS, GameCenterTarget.ACHIEVEMENTS, "achievements")]
	[InlineData("MainMenu", MenuState.OPTIONS, GameCenterTarget.RANKING, "")]
	public void GameCenterButtonSavesTheScoreThenShowsItsBoard(string levelName, MenuState state, GameCenterTarget target, string board)
	{
		Application.LoadLevel(levelName);
		Add<AllMenus>("AllMenus").state = state;
		GameCenterButton button = Add<GameCenterButton>("GameCenterButton");
		button.target = target;
		completion.showGameCenterUpdate = true;
		Tap(button);

		Assert.Equal(board, info.gameCenterWrapper.shownBoard);
		// An empty board means nothing was shown. In that case the update request stays set and no
		// score is saved; otherwise 700 is saved under the high-score board and the request is
		// cleared.
		Assert.Equal(board == "", completion.showGameCenterUpdate);
		Assert.Equal(board == "" ? 0 : 700, info.gameCenterWrapper.bestScores.GetValueOrDefault(GameCenterWrapper.ldbrd_HighScore));
	}
}
