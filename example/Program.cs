// Does the engine's part for one story level: builds the level's objects as its scene holds them,
// plays it as a player would through the scripts' own handlers, and prints what the game shows.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Clears every object, routine, input and the clock, and names the active scene "Level1".
		// Build reads that name, so this run gets a story level: levelNum 1, a completion distance
		// of 100, the input controller, ground spawner, coins, obstacle and dialog.
		Engine.Reset("Level1");
		// Each AddComponent inside Build calls Engine.Wake, so a script on an active object gets
		// Awake at once, before Build assigns its fields. Start waits for the first Engine.Run
		// frame, after every field is set.
		Level level = Level.Build();

		// The story types itself while time is stopped; continue after each sentence, then play.
		for (int shown = 0; !level.dialog.playgame.activeSelf; shown++)
		{
			// Each Engine.Run(1) is one frame of 1/60 s of real time, and game time grows by that
			// times Time.timeScale. With timeScale 0, waits on WaitForSeconds stall, while
			// WaitForSecondsRealtime waits and plain yields still advance. The loop ends only once
			// the dialog script shows one of the two buttons.
			while (!level.dialog.continueBtn.activeSelf && !level.dialog.playgame.activeSelf)
			{
				Engine.Run(1);
			}
			Console.WriteLine("Story: " + level.dialog.text.text);
			// Checked again because the wait above also ends when only the play button is shown,
			// and the outer loop then stops.
			if (level.dialog.continueBtn.activeSelf)
			{
				level.dialog.buttonPressed();
			}
		}
		level.dialog.PlayGameFromDialog();

		// Hold the right button with the pointer down for a moment, then run on.
		Engine.SetMouseButton(0, true);
		level.input.RightBtnClicked();
		// Twelve frames of 1/60 s hold the button for 0.2 s of real time.
		Engine.Run(12);
		level.input.RightBtnReleased();
		Engine.SetMouseButton(0, false);
		// Runner 0's distance component, the one Build hands to the dialog. Both runners write to
		// the same distance and coin texts.
		distance run = level.dialog.disttemp;
		// Ends only when a script activates the game over panel, which Build leaves inactive.
		while (!level.gameOver.gameObject.activeSelf)
		{
			Engine.Run(1);
		}
		Console.WriteLine("Distance: " + run.distanceText.text);
		Console.WriteLine("Coins: " + run.coinText.text);

		// One more frame runs every script's Update once with the panel active before the panel's
		// texts are read.
		Engine.Run(1);
		Console.WriteLine("Game over panel: coins " + level.gameOver.goCoinText.text + ", distance " + level.gameOver.goDistanceText.text);
		// PlayerPrefs keeps values in memory for this run only, and GetInt gives 0 for a key that
		// was never set.
		Console.WriteLine("Best distance saved: " + PlayerPrefs.GetInt("HighestDistance") + " m");
	}
}

/// <summary>
/// A level's objects as its scene holds them. Art is blank: objects carry only the components the
/// scripts use. The active scene's name picks the level: "Tutorial", "InfiniteRun", or a story level.
/// </summary>
public class Level
{
	public dialogSystem dialog;
	public PlayerControl[] runners = new PlayerControl[2];
	public InputController input;
	public TutorialController tutorial;
	public groundSpawn ground;
	public GameObject gameOverPanel;
	public gameover gameOver;
	public GameObject obstacle;

	public static Level Build()
	{
		// Set by Engine.Reset. "Tutorial" and "InfiniteRun" get their own layouts below, and any
		// other name builds a story level.
		string scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		Level level = new Level();
		GameObject logo = new GameObject("logo");
		GameObject coinIcon = new GameObject("coin icon");
		// Listing RectTransform makes the GameObject constructor use it as the object's transform
		// instead of adding it, so the slider sits on a UI transform.
		GameObject progress = new GameObject("progress", typeof(RectTransform), typeof(Slider));
		Text distanceText = Ui<Text>("distance"), coinText = Ui<Text>("coins"), levelName = Ui<Text>("level name");

		level.gameOverPanel = new GameObject("game over panel", typeof(RectTransform));
		// The panel is still active here, so gameover gets Awake now, before its text fields are
		// set below. The panel is hidden only at the end of this block.
		level.gameOver = level.gameOverPanel.AddComponent<gameover>();
		level.gameOver.coinText = coinText;
		level.gameOver.distanceText = distanceText;
		level.gameOver.goCoinText = Ui<Text>("panel coins", level.gameOverPanel);
		level.gameOver.goDistanceText = Ui<Text>("panel distance", level.gameOverPanel);
		Text best = Ui<Text>("panel best", level.gameOverPanel);
		GameObject gameOverImage = Child("game over image", level.gameOverPanel, true);
		GameObject completedImage = Child("level completed image", level.gameOverPanel, false);
		GameObject playButton = Child("play", level.gameOverPanel, true);
		GameObject playButtonCompleted = Child("play (completed)", level.gameOverPanel, true);
		GameObject nextButton = Child("next", level.gameOverPanel, false);
		// Deactivating the root hides every child through activeInHierarchy, while each child
		// keeps its own flag. The completed image and next button therefore stay off even after
		// the panel is shown.
		level.gameOverPanel.SetActive(false);

		// A template is outside the scene, so DestroyParticle on it never runs; only clones made
		// by Instantiate are woken and updated.
		GameObject particle = Engine.Prefab("coin particle");
		particle.AddComponent<DestroyParticle>();
		AudioSource coinSound = new GameObject("coin sound").AddComponent<AudioSource>();
		Transform start = new GameObject("start").transform;
		GameObject tutorialLeft = Child("left prompt", null, false), tutorialRight = Child("right prompt", null, false);

		for (int i = 0; i < 2; i++)
		{
			GameObject runner = new GameObject("runner " + i) { tag = "Player" };
			runner.AddComponent<Animator>();
			runner.AddComponent<Rigidbody>().useGravity = false;
			runner.AddComponent<CapsuleCollider>().enabled = false;
			PlayerControl control = level.runners[i] = runner.AddComponent<PlayerControl>();
			control.playerNum = i;
			control.levelNum = scene == "Tutorial" ? 0 : 1;
			control.movementSpeed = 25;
			control.playerSpeed = 6;
			control.maxPlayerSpeed = 6;
			control.gameOverPanel = level.gameOverPanel;
			control.trail = Child("trail", runner, true);
			// Both runners share one pair of tutorial prompts, while each runner gets its own
			// trail.
			control.tutLeftObj = tutorialLeft;
			control.tutRightObj = tutorialRight;

			distance run = runner.AddComponent<distance>();
			run.Particle = particle;
			run.CoinSorce = coinSound;
			run.startPostTransform = start;
			run.distanceText = distanceText;
			run.coinText = coinText;
			run.highestDistanceText = best;
			run.levelname = levelName;
			run.levelCompleteDistance = scene == "InfiniteRun" ? 100000 : 100;
			run.GameOverImg = gameOverImage;
			run.LevelCompletedImg = completedImage;
			run.PlayBtn = playButton;
			run.PlayBtnLC = playButtonCompleted;
			run.NextBtnLC = nextButton;
			run.Level = "Level2";
			run.DistancePanel = level.gameOverPanel;
			run.Coin = coinIcon;
			run.Slider = progress;
			run.logoRemove = logo;
			run.radius = 6;
		}
		GameObject[] runners = { level.runners[0].gameObject, level.runners[1].gameObject };
		Transform[] runnerTransforms = { runners[0].transform, runners[1].transform };

		// The tag lets Camera.main find this camera, since it returns the first enabled camera on
		// a live object tagged "MainCamera".
		GameObject mainCamera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		mainCamera.transform.position = new Vector3(0, 8, -12);
		cameraFollow follow = mainCamera.AddComponent<cameraFollow>();
		follow.Player = runners;
		follow.smoothing = 5;

		GameObject piece = Engine.Prefab("ground piece");
		Transform firstPos = new GameObject("first piece").transform, secondPos = new GameObject("second piece").transform;
		secondPos.position = new Vector3(0, 0, 30);
		// A Tutorial level returns here, so input, ground, dialog and obstacle stay null and must
		// not be used by the caller.
		if (scene == "Tutorial")
		{
			level.tutorial = new GameObject("tutorial buttons").AddComponent<TutorialController>();
			level.tutorial.Player = runners[0];
			TutGroundSpawn ground = new GameObject("ground").AddComponent<TutGroundSpawn>();
			ground.startPos = start;
			ground.firstPos = firstPos;
			ground.secondPos = secondPos;
			ground.set1 = new[] { piece };
			ground.TutorialComplete = Child("tutorial complete", null, false);
			ground.CoinText = coinText.gameObject;
			ground.DisText = distanceText.gameObject;
			return level;
		}

		level.input = new GameObject("buttons").AddComponent<InputController>();
		level.input.Player = runners;
		groundSpawn spawn = level.ground = new GameObject("ground").AddComponent<groundSpawn>();
		spawn.startPos = start;
		spawn.firstPos = firstPos;
		spawn.secondPos = secondPos;
		spawn.set1 = new[] { piece };
		spawn.destroyPoint = new GameObject("destroy point").transform;
		spawn.destroyPoint.position = new Vector3(0, 0, 45);
		spawn.Player = runnerTransforms;
		spawn.objectToDestroy = new System.Collections.Generic.List<GameObject>();

		// Places three coins at z 15, 20 and 25, each a trigger sphere of radius 1, ahead of the
		// obstacle at z 40.
		for (int z = 15; z <= 25; z += 5)
		{
			Pickup("coin", new Vector3(0, 0, z), 1);
		}
		level.obstacle = Obstacle(new Vector3(0, 0, 40));

		if (scene == "InfiniteRun")
		{
			InfiniteMenuHider hider = new GameObject("hud hider").AddComponent<InfiniteMenuHider>();
			hider.Coin = coinIcon;
			hider.Run = progress;
			hider.plyc = level.runners[0];
		}

		GameObject story = new GameObject("story", typeof(RectTransform));
		level.dialog = new GameObject("dialog").AddComponent<dialogSystem>();
		level.dialog.text = Ui<Text>("story text", story);
		level.dialog.sentence = new[] { "The herd broke loose.", "Run and catch the coins!" };
		level.dialog.displayTime = 0.05f;
		// Both buttons start hidden, and Main's story loop waits for the dialog script to show one
		// of them.
		level.dialog.playgame = Child("play", story, false);
		level.dialog.continueBtn = Child("continue", story, false);
		level.dialog.DialogueStory = story;
		level.dialog.progress = progress;
		level.dialog.pgr = progress.GetComponent<Slider>();
		level.dialog.disttemp = level.runners[0].GetComponent<distance>();
		level.dialog.logoo = logo;
		level.dialog.Coin = coinIcon;
		return level;
	}

	/// <summary>
	/// A solid sphere tagged "obstacle".
	/// </summary>
	public static GameObject Obstacle(Vector3 position)
	{
		GameObject obstacle = Pickup("obstacle", position, 2);
		obstacle.GetComponent<SphereCollider>().isTrigger = false;
		return obstacle;
	}

	/// <summary>
	/// A trigger sphere with the given tag, as coins and power-ups are.
	/// </summary>
	public static GameObject Pickup(string tag, Vector3 position, float radius)
	{
		GameObject pickup = new GameObject(tag) { tag = tag };
		pickup.transform.position = position;
		SphereCollider sphere = pickup.AddComponent<SphereCollider>();
		sphere.radius = radius;
		sphere.isTrigger = true;
		return pickup;
	}

	static GameObject Child(string name, GameObject parent, bool active)
	{
		GameObject child = new GameObject(name, typeof(RectTransform));
		// With no parent, parent?.transform is null, and SetParent(null) leaves the object at the
		// root.
		child.transform.SetParent(parent?.transform);
		child.SetActive(active);
		return child;
	}

	static T Ui<T>(string name, GameObject parent = null) where T : Component => Child(name, parent, true).AddComponent<T>();
}
