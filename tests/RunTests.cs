/*
 * Tests that play whole levels built by Level.Build, driving the scripts through the same handlers
 * their buttons and story dialog call. Play resets the engine to a scene, builds it and runs one
 * frame. For story scenes it then presses the dialog's play button. Most tests then run frames
 * until the runner dies, the level completes or the game pauses. Afterwards they check saved
 * values, panels and text.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// A level as the example builds it, played through the scripts' own handlers.
/// </summary>
public class RunTests : SceneTest
{
	/// <summary>
	/// Reassigned by Play and by the sceneLoaded handler in the death test when the level reloads.
	/// </summary>
	Level level;

	/// <summary>
	/// The first runner; the test that picks another runner reads level.runners directly.
	/// </summary>
	PlayerControl Runner => level.runners[0];
	distance Run => level.runners[0].GetComponent<distance>();

	/// <summary>
	/// Builds the scene's level and starts the run, through the story's play button where the story shows.
	/// </summary>
	void Play(string scene = "Level1")
	{
		Engine.Reset(scene);
		level = Level.Build();
		// One frame runs the scripts' start code before the story is dismissed.
		Engine.Run(1);
		if (scene != "InfiniteRun")
		{
			level.dialog.PlayGameFromDialog();
		}
	}

	[Fact]
	public void StoryTypesInRealTimeThenPlayStartsTheRun()
	{
		Engine.Reset("Level1");
		level = Level.Build();
		dialogSystem dialog = level.dialog;
		// Two frames of 0.05 s each type two letters while timeScale is 0, so the typing follows
		// real time, not scaled time.
		Engine.Run(2, 0.05f);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Th", dialog.text.text);

		RunUntil(() => dialog.continueBtn.activeSelf);
		Assert.Equal(dialog.sentence[0], dialog.text.text);
		Assert.False(dialog.playgame.activeSelf);
		dialog.buttonPressed();
		Assert.False(dialog.continueBtn.activeSelf);
		RunUntil(() => dialog.playgame.activeSelf);
		Assert.Equal(dialog.sentence[1], dialog.text.text);
		// Before Play is pressed nothing moves, so the runner is still at z 0.
		Assert.Equal(0f, Runner.transform.position.z);

		dialog.PlayGameFromDialog();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(dialog.DialogueStory.activeSelf);
		Assert.True(dialog.progress.activeSelf && Run.distanceText.enabled);
		Engine.Run(60);
		Assert.True(Run.distanceMoved > 0);
		// The progress slider holds exactly the distance moved.
		Assert.Equal(Run.distanceMoved, dialog.pgr.value);
	}

	[Fact]
	public void SavedRunnerRunsSteersRightThenEasesBack()
	{
		// PlayerNum 1 picks the second runner. The first is destroyed within a frame, and the
		// camera follows the second.
		PlayerPrefs.SetInt("PlayerNum", 1);
		Play();
		level.obstacle.SetActive(false);
		PlayerControl runner = level.runners[1];
		Rigidbody body = runner.GetComponent<Rigidbody>();
		Engine.Run(1);
		Assert.True(level.runners[0] == null);
		Assert.Same(runner.gameObject, Camera.main.GetComponent<cameraFollow>().currentPlayer);
		GameObject firstPiece = level.ground.objectToDestroy[0];
		Assert.Equal(30f, firstPiece.transform.position.z);

		// The mouse button is held together with the right press, as a real press would hold it.
		Engine.SetMouseButton(0, true);
		level.input.RightBtnClicked();
		// After 30 frames, half a second, the sideways speed is 3 and xValue 10; after 60 more it
		// reaches 6. Forward speed stays at 25.
		Engine.Run(30);
		Assert.Equal(3f, body.velocity.x, 3);
		Assert.Equal(25f, body.velocity.z);
		Assert.Equal(10f, runner.xValue);
		Engine.Run(60);
		Assert.Equal(6f, body.velocity.x);

		// On release, xValue is expected to go from 10 to 6 within 4 frames and to 0 within 10.
		level.input.RightBtnReleased();
		Engine.Run(4);
		Assert.Equal(6f, runner.xValue);
		Engine.Run(6);
		Assert.Equal(0f, runner.xValue);
		Vector3 camera = Camera.main.transform.position;
		Assert.True(camera.x > 0 && camera.z > 0);

		// Once the first piece leaves the list, the destroy point is expected at z 90. The piece
		// itself is gone within 180 more frames.
		RunUntil(() => !level.ground.objectToDestroy.Contains(firstPiece));
		Assert.Equal(90f, level.ground.destroyPoint.position.z);
		Engine.Run(180);
		Assert.True(firstPiece == null);
	}

	[Fact]
	public void DistanceShowsMetresAndEach250RaisesTheSpeeds()
	{
		// Positions 1251 and 2501 read 250m and 500m. The forward speeds checked, 27.5 and 30.25,
		// are 25 times 1.1 and 25 times 1.1 squared.
		Play("InfiniteRun");
		// The runner is moved ahead by hand, past any ground laid, so the ground is left off.
		level.ground.enabled = false;
		Runner.transform.position = new Vector3(0, 0, 1251);
		Engine.Run(1);
		Assert.Equal("250m", Run.distanceText.text);
		Assert.Equal(27.5f, Runner.movementSpeed, 3);
		Assert.Equal(6.6f, Runner.playerSpeed, 3);
		Assert.Equal(6.6f, Runner.maxPlayerSpeed, 3);

		Runner.transform.position = new Vector3(0, 0, 2501);
		Engine.Run(1);
		Assert.Equal("500m", Run.distanceText.text);
		Assert.Equal(30.25f, Runner.movementSpeed, 3);
	}

	[Fact]
	public void CoinsCountOnceOrTwiceWhileTwiceLasts()
	{
		Play("InfiniteRun");
		Level.Pickup("twice", new Vector3(0, 0, 30), 1);
		Level.Pickup("coin", new Vector3(0, 0, 33), 1);
		Level.Pickup("coin", new Vector3(0, 0, 36), 1);
		// The twice pickup and two coins must bring the coin text to 3; the saved total matches
		// it.
		RunUntil(() => Run.coinText.text == "3");
		Assert.Equal(3, PlayerPrefs.GetInt("Coins"));
		Assert.True(Run.CoinSorce.isPlaying);
		Assert.Contains(Engine.objects, o => o.name == "coin particle(Clone)");

		RunUntil(() => Runner.haveDied);
		// By the runner's death the count is 7, and no coin-tagged object is left.
		Assert.Equal("7", Run.coinText.text);
		Assert.Equal(7, PlayerPrefs.GetInt("Coins"));
		Assert.DoesNotContain(Engine.objects, o => o.tag == "coin");
	}

	[Fact]
	public void UnaffectedPickupMakesObstaclesHarmlessForItsLevelPlusThreeSeconds()
	{
		// InvisLevel 1 plus three seconds gives four harmless seconds, about 100 of track at a
		// forward speed of 25. So the obstacle at 90 is passed and the runner dies beyond 100.
		PlayerPrefs.SetInt("InvisLevel", 1);
		Play("InfiniteRun");
		Level.Pickup("unaffected", new Vector3(0, 0, 5), 1);
		Level.Obstacle(new Vector3(0, 0, 90));
		Level.Obstacle(new Vector3(0, 0, 115));
		RunUntil(() => Runner.haveDied);
		Assert.True(Runner.transform.position.z > 100);
	}

	[Fact]
	public void MagnetLastsItsSavedLevelPlusThreeSeconds()
	{
		PlayerPrefs.SetInt("MagnetLevel", 2);
		Play("InfiniteRun");
		// With forward speed 0 the runner stays at the origin, so each coin is a fixed 4 away.
		Runner.movementSpeed = 0;
		Level.Pickup("magnet", Vector3.zero, 1);
		Engine.Run(1);
		float pickedUp = Time.time;
		foreach (float after in new[] { 4.9f, 5.1f })
		{
			RunUntil(() => Time.time >= pickedUp + after);
			GameObject coin = Level.Pickup("coin", new Vector3(4, 0, 0), 1);
			Engine.Run(1);
			// MagnetLevel 2 plus three gives 5 s: a coin placed at 4.9 s is pulled in, one placed
			// at 5.1 s is not.
			Assert.Equal(after < 5, coin.transform.position.x < 4);
		}
	}

	[Fact]
	public void DeathShowsTheGameOverPanelAndSavesCoinsAndBestDistance()
	{
		// From 10 saved coins and a best of 5, this run is expected to save 13 coins and a best of
		// 7.
		PlayerPrefs.SetInt("Coins", 10);
		PlayerPrefs.SetInt("HighestDistance", 5);
		Play();
		RunUntil(() => Runner.haveDied);
		Assert.True(Runner.GetComponent<Animator>().GetBool("die"));
		Assert.Equal(Vector3.zero, Runner.GetComponent<Rigidbody>().velocity);
		// The panel stays hidden for 40 frames after death and shows by the 43rd.
		Engine.Run(40);
		Assert.False(level.gameOverPanel.activeSelf);
		Engine.Run(3);
		Assert.True(level.gameOverPanel.activeSelf);
		Assert.Equal(13, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(7, PlayerPrefs.GetInt("HighestDistance"));
		Engine.Run(1);
		Assert.Equal("13", level.gameOver.goCoinText.text);
		Assert.Equal("7m", level.gameOver.goDistanceText.text);

		// Play again reloads the level with the story skipped; a best not beaten stays.
		SceneManager.sceneLoaded += (scene, mode) => level = Level.Build();
		// A saved best of 50 is above what the replay reaches, so it must stay unchanged.
		PlayerPrefs.SetInt("HighestDistance", 50);
		level.gameOver.playAgainBtn();
		Engine.Run(2);
		Assert.True(PlayerControl.gameStarted);
		Assert.False(level.dialog.DialogueStory.activeSelf);
		RunUntil(() => level.gameOverPanel.activeSelf);
		// 16 is the 13 saved before plus 3 more from the second run.
		Assert.Equal(16, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(50, PlayerPrefs.GetInt("HighestDistance"));
	}

	[Fact]
	public void LevelEndShowsTheCompletedPanelAndSavesTheLevel()
	{
		// Level2 shows the Next button and Level22 shows Play instead; each completion saves its
		// key as 1 and adds 2 coins.
		foreach (string key in new[] { "Level2", "Level22" })
		{
			int coins = PlayerPrefs.GetInt("Coins");
			Play();
			level.obstacle.SetActive(false);
			Run.Level = key;
			// A completion distance of 4 ends the run early, and reaching it pauses the game with
			// timeScale 0.
			Run.levelCompleteDistance = 4;
			RunUntil(() => Time.timeScale == 0);
			Assert.True(level.gameOverPanel.activeSelf && Run.LevelCompletedImg.activeSelf);
			Assert.False(Run.GameOverImg.activeSelf);
			Assert.Equal(key == "Level2", Run.NextBtnLC.activeSelf);
			Assert.Equal(key == "Level22", Run.PlayBtn.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt(key));
			Assert.Equal(coins + 2, PlayerPrefs.GetInt("Coins"));
		}

		// NextLevel is expected to clear isGamePlaying and restore timeScale 1 while loading the
		// named scene.
		dialogSystem.isGamePlaying = true;
		level.gameOver.NextLevel("Level3");
		Engine.Run(1);
		Assert.Equal("Level3", SceneManager.GetActiveScene().name);
		Assert.False(dialogSystem.isGamePlaying);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TutorialPromptsLeftThenRightAndCompletes()
	{
		Engine.Reset("Tutorial");
		level = Level.Build();
		Engine.Run(1);
		Assert.True(PlayerControl.gameStarted);
		// The tutorial starts without a story and lays 8 ground pieces at once.
		Assert.Equal(8, Engine.objects.Count(o => o.name == "ground piece(Clone)"));

		// The first pause comes about 1 s in, with the left prompt; pressing and releasing left
		// resumes the game.
		RunUntil(() => Time.timeScale == 0);
		Assert.True(Runner.tutLeftObj.activeSelf);
		Assert.InRange(Time.time, 1f, 1.05f);
		Engine.SetMouseButton(0, true);
		level.tutorial.LeftBtnClicked();
		Engine.Run(1);
		level.tutorial.LeftBtnReleased();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Runner.tutLeftObj.activeSelf);

		RunUntil(() => Time.timeScale == 0);
		Assert.True(Runner.tutRightObj.activeSelf);
		Assert.InRange(Time.time, 1.8f, 1.85f);
		level.tutorial.RightBtnClicked();
		Engine.Run(1);
		level.tutorial.RightBtnReleased();
		Assert.Equal(1f, Time.timeScale);
		// TutorialLevel 1 is what the main menu's Play button reads to skip the tutorial.
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialLevel"));

		// The completion panel pauses the game about 6 s in.
		RunUntil(() => Time.timeScale == 0);
		Assert.True(Engine.objects.Single(o => o.name == "tutorial complete").activeSelf);
		Assert.InRange(Time.time, 6f, 6.05f);
	}

	[Fact]
	public void EndlessRunStartsAtOnceAndHidesTheRunHudAfterDeath()
	{
		// InfiniteRun has no story, so the game starts on its own, and the runner has moved within
		// two frames.
		Engine.Reset("InfiniteRun");
		level = Level.Build();
		Engine.Run(2);
		Assert.True(PlayerControl.gameStarted);
		Assert.False(level.dialog.DialogueStory.activeSelf);
		Assert.True(Runner.transform.position.z > 0);
		Assert.True(level.dialog.progress.activeSelf);

		RunUntil(() => Runner.haveDied);
		// One frame after death, the progress bar and the coin display are hidden.
		Engine.Run(1);
		Assert.False(level.dialog.progress.activeSelf);
		Assert.False(level.dialog.Coin.activeSelf);
	}
}
