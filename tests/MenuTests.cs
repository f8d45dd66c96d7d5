/*
 * Tests for the menu scripts, calling their public handlers directly as a button press would.
 * After each press the tests run a frame, so a pending LoadScene takes effect before the active
 * scene name is read. Saved state goes through PlayerPrefs, which SceneTest empties before each
 * test. Other checks cover level unlocking, page scrolling, a select logger with delayed output,
 * and the sharing buttons' console output.
 */
using System;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void PlayOpensTheModesOnceTheTutorialIsDoneElseLoadsIt()
	{
		Engine.Reset("MainMenu");
		// The assert below expects only the preview at index 1 to be instantiated; TutorialLevel 1
		// marks the tutorial as done.
		PlayerPrefs.SetInt("PlayerNum", 1);
		PlayerPrefs.SetInt("TutorialLevel", 1);
		// Builds a menu with its references filled, then runs one frame so its start code runs;
		// called again later to stand for a return to the main menu.
		mainmenu Menu()
		{
			mainmenu built = Make<mainmenu>();
			built.modeSelections = new GameObject("modes");
			built.modeSelections.SetActive(false);
			built.Current_Player = new[] { Engine.Prefab("preview 0"), Engine.Prefab("preview 1") };
			built.playerpos = new GameObject("player position");
			Engine.Run(1);
			return built;
		}
		mainmenu menu = Menu();
		Assert.Single(Engine.objects, o => o.name == "preview 1(Clone)");

		// With the tutorial done, Play opens the mode panel and the scene stays MainMenu.
		menu.PlayBtn();
		Engine.Run(1);
		Assert.True(menu.modeSelections.activeSelf);
		Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);

		// With TutorialLevel cleared, the same button loads the Tutorial scene instead.
		PlayerPrefs.SetInt("TutorialLevel", 0);
		menu.PlayBtn();
		Engine.Run(1);
		Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);

		// Back on the main menu, the menu kept from the first visit gives way to the new one.
		menu.Home();
		Engine.Run(1);
		Menu();
		// After the second menu's first frame, exactly one object may still carry a mainmenu.
		Assert.Single(Engine.objects, o => o.GetComponent<mainmenu>() != null);
	}

	[Fact]
	public void StatusIsSuccessOnlyAboveZero()
	{
		Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
		Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.NotAuthorized));
	}

	[Fact]
	public void LevelButtonsUnlockByTheKeyOfTheLevelAfter()
	{
		// With only Level3 saved, only the third button is interactable; the first, set false by
		// hand, is expected to stay false.
		PlayerPrefs.SetInt("Level3", 1);
		LevelUnlockSystem levels = Make<LevelUnlockSystem>();
		levels.Level = Enumerable.Range(1, 3).Select(i => Make<Button>("level " + i).gameObject).ToArray();
		levels.Level[0].GetComponent<Button>().interactable = false;
		Engine.Run(1);
		Assert.Equal(new[] { false, false, true }, levels.Level.Select(l => l.GetComponent<Button>().interactable));
	}

	[Fact]
	public void SceneButtonsLoadTheirScenes()
	{
		// Only the buttons' handlers are pressed here, so the scripts sit on an inactive object and do not start.
		GameObject buttons = new GameObject("buttons");
		buttons.SetActive(false);
		HUD hud = buttons.AddComponent<HUD>();
		mainmenu menu = buttons.AddComponent<mainmenu>();
		gameover over = buttons.AddComponent<gameover>();
		(Action press, string scene)[] presses =
		{
			(hud.GoToLevelList, "LevelList"), (buttons.AddComponent<mainMenu>().homeBtn, "MainMenu"),
			(hud.GoToMainMenu, "MainMenu1"), (buttons.AddComponent<tohome>().gohome, "MainMenu"),
			(hud.GoToShop, "shop"), (over.homeBtn, "MainMenu"), (() => hud.GoToLevel("Level4"), "Level4"),
			(() => buttons.AddComponent<ShopKeeper>().GoToMainMenu("MainMenu"), "MainMenu"), (over.Shop, "shop"),
			(buttons.AddComponent<testNew>().BackBtn, "MainMenu"), (menu.ShopBtn, "Shop"), (menu.Home, "MainMenu"),
			(menu.PowerShop, "PowerUpShop"), (() => menu.StoryLevelBtn("Level5"), "Level5"),
			(menu.PlayGame, "ENVIRONEMNT SCENE2"), (menu.StoryMode, "LevelSelection"), (menu.Infinitemode, "InfiniteRun")
		};
		// Each press sets a pending scene, and one frame loads it. Names are compared exactly, so
		// shop and Shop count as different scenes.
		foreach ((Action press, string scene) in presses)
		{
			press();
			Engine.Run(1);
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
		}
	}

	[Fact]
	public void MenusAreLaidOutAndPagedIntoView()
	{
		// The container is the view: scrolling moves its anchored position, and the pages are its
		// children.
		GameObject container = new GameObject("container", typeof(RectTransform));
		Scrool scroll = container.AddComponent<Scrool>();
		scroll.menu = new GameObject("menu", typeof(RectTransform));
		((RectTransform)scroll.menu.transform).sizeDelta = new Vector2(800, 600);
		// With the menu 800 wide and an offset of 100, the pages are expected at x 0, 500 and 1000
		// after the first frame.
		scroll.offset = 100;
		scroll.ScrollMenus = Enumerable.Range(0, 3).Select(i => new GameObject("page " + i, typeof(RectTransform))).ToArray();
		foreach (GameObject page in scroll.ScrollMenus)
		{
			page.transform.SetParent(container.transform);
		}
		Engine.Run(1);
		Assert.Equal(new[] { 0f, 500f, 1000f }, scroll.ScrollMenus.Select(m => m.transform.localPosition.x));

		RectTransform view = (RectTransform)container.transform;
		// Each step returns the new page index, held within 0 to 2, so a third right step stays on
		// 2 and a third left step stays on 0. move then puts the view at -500 times that index.
		foreach ((Func<int> step, int index) in new (Func<int>, int)[] { (scroll.ScrollRight, 1), (scroll.ScrollRight, 2), (scroll.ScrollRight, 2), (scroll.ScrollLeft, 1), (scroll.ScrollLeft, 0), (scroll.ScrollLeft, 0) })
		{
			int page = step();
			Assert.Equal(index, page);
			scroll.move(page);
			Assert.Equal(-500f * index, view.anchoredPosition.x);
		}
	}

	[Fact]
	public void DeselectIsLoggedLaterUnlessAButtonIsHeldOrJustReleased()
	{
		// Select logs at once, but Deselect logs nothing within 2 frames and logs by the fourth.
		test logger = Make<test>();
		Assert.Equal("Selected", Console(logger.Select).Trim());
		Assert.Equal("", Console(() => { logger.Deselect(); Engine.Run(2); }));
		Assert.Equal("Deselected", Console(() => Engine.Run(2)).Trim());

		// While other buttons are down, a deselect stays silent even after 4 frames.
		logger.OtherButtonsDown();
		Assert.Equal("", Console(() => { logger.Deselect(); Engine.Run(4); }));
		logger.OtherButtonsUp();
		// Within 2 frames of the release, a deselect is still silent; a later one logs again.
		Assert.Equal("", Console(() => { Engine.Run(2); logger.Deselect(); Engine.Run(4); }));
		Assert.Equal("Deselected", Console(() => { logger.Deselect(); Engine.Run(4); }).Trim());
	}

	[Fact]
	public void SharingButtonsOpenTheirAddresses()
	{
		// Each handler writes an OpenURL line with its address to the console; the first two share
		// the store link.
		SharingScript sharing = Make<SharingScript>();
		const string link = "https://play.google.com/store/apps/details?id=com.example.runnergame";
		Assert.Equal("OpenURL https://www.facebook.com/sharer/sharer.php?u=" + link, Console(sharing.ShareOnFacebook).Trim());
		Assert.Equal("OpenURL sms:?body=" + link, Console(sharing.InviteFriends).Trim());
		Assert.Equal("OpenURL market://details?id=com.example.runnergame", Console(sharing.RateAndReview).Trim());
		Assert.Equal("OpenURL https://www.facebook.com/ExampleRunnerGamePage/", Console(sharing.LikeOnFacebook).Trim());
	}
}
