/*
 * Tests the power-up shop and the character shop by seeding PlayerPrefs, building each component
 * with the helpers below, and calling Engine.Run(1) before any button press. Each test then checks
 * the outcome of button methods in the stored prefs and in the texts, buttons, markers and sprites
 * the helpers wired in.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SceneTest
{
	/// <summary>
	/// The power-up shop as its scene holds it: texts, buttons, and a row of five hidden level markers per power.
	/// </summary>
	static ShopKeeper PowerShop()
	{
		ShopKeeper shop = Make<ShopKeeper>();
		// Only private instance fields get values: each Text or Button field gets its own object,
		// each GameObject field gets a parent with five children, and fields of any other type
		// stay unset.
		foreach (FieldInfo field in typeof(ShopKeeper).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			if (field.FieldType == typeof(Text) || field.FieldType == typeof(Button))
			{
				// Objects are named after their field so a failed lookup or assertion points to
				// the right widget.
				field.SetValue(shop, new GameObject(field.Name).AddComponent(field.FieldType));
			}
			else if (field.FieldType == typeof(GameObject))
			{
				GameObject parent = new GameObject(field.Name);
				for (int i = 0; i < 5; i++)
				{
					GameObject marker = new GameObject("level " + (i + 1));
					// Markers start inactive so activeSelf shows exactly which levels the shop
					// switched on.
					marker.SetActive(false);
					marker.transform.SetParent(parent.transform);
				}
				field.SetValue(shop, parent);
			}
		}
		return shop;
	}

	[Fact]
	public void MagnetUpgradeSpendsCoinsAndIsRefusedWhenTheyFallShort()
	{
		PlayerPrefs.SetInt("Coins", 120);
		ShopKeeper shop = PowerShop();
		Engine.Run(1);

		// The same assertions run after both presses. The first press takes 120 - 50 = 70 coins
		// and leaves a price of 100, so the second press is refused and must change nothing.
		for (int press = 0; press < 2; press++)
		{
			shop.UpgradePower("magnet");
			Assert.Equal(1, PlayerPrefs.GetInt("MagnetLevel"));
			Assert.Equal(70, PlayerPrefs.GetInt("Coins"));
			Assert.Equal("70", Get<Text>(shop, "totalCoins").text);
			Assert.Equal("100", Get<Text>(shop, "powerMagnetPrice").text);
			Transform markers = Get<GameObject>(shop, "powerMagnetParent").transform;
			Assert.True(markers.GetChild(0).gameObject.activeSelf);
			Assert.False(markers.GetChild(1).gameObject.activeSelf);
		}
	}

	[Fact]
	public void PowerSavedAtLevelFiveOpensAsMax()
	{
		PlayerPrefs.SetInt("MagnetLevel", 5);
		ShopKeeper shop = PowerShop();
		Engine.Run(1);
		Assert.Equal("Magnet Upgrade lvl. Max", Get<Text>(shop, "powerMagnetText").text);
		Assert.Equal("", Get<Text>(shop, "powerMagnetPrice").text);
		Assert.False(Get<Button>(shop, "powerMagnetButton").interactable);
	}

	[Fact]
	public void PowerBoughtToLevelFiveIsMaxAndLocked()
	{
		// With all three powers at level 4, the test expects the three final upgrades to cost
		// exactly 750 together, leaving 0 coins.
		PlayerPrefs.SetInt("Coins", 750);
		foreach (string power in new[] { "Magnet", "Multiplier", "Invis" })
		{
			PlayerPrefs.SetInt(power + "Level", 4);
		}
		ShopKeeper shop = PowerShop();
		Engine.Run(1);
		foreach (string power in new[] { "Magnet", "Multiplier", "Invis" })
		{
			shop.UpgradePower(power.ToLower());
			Assert.Equal(5, PlayerPrefs.GetInt(power + "Level"));
			Assert.EndsWith("lvl. Max", Get<Text>(shop, "power" + power + "Text").text);
			Assert.Equal("", Get<Text>(shop, "power" + power + "Price").text);
			Assert.False(Get<Button>(shop, "power" + power + "Button").interactable);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
	}

	/// <summary>
	/// The character shop as its scene holds it: four runners, each with a buy button.
	/// </summary>
	static testNew CharacterShop()
	{
		testNew shop = Make<testNew>();
		shop.coinText = Make<Text>("coins");
		shop.HighestDistanceText = Make<Text>("highest distance");
		shop.playerStats = new int[4];
		// Each button also carries an Image because SpriteOf reads the selection sprite from it.
		shop.playerBuyButton = Enumerable.Range(1, 4).Select(i => new GameObject("buy " + i, typeof(Button), typeof(Image)).GetComponent<Button>()).ToArray();
		shop.player = Enumerable.Range(1, 4).Select(i => new GameObject("runner " + i)).ToArray();
		// Two separate Sprite instances let Assert.Same tell the selected sprite from the
		// selectable one.
		shop.selectSprite = new Sprite();
		shop.selectedSprite = new Sprite();
		return shop;
	}

	static Sprite SpriteOf(testNew shop, int runner) => shop.playerBuyButton[runner].GetComponent<Image>().sprite;

	[Fact]
	public void SecondRunnerIsBoughtThenSelected()
	{
		// The runner costs 2000, so 2500 leaves 500, and 42 shows up in the distance text.
		PlayerPrefs.SetInt("Coins", 2500);
		PlayerPrefs.SetInt("HighestDistance", 42);
		testNew shop = CharacterShop();
		Engine.Run(1);
		Assert.Equal("Highest Distance: 42", shop.HighestDistanceText.text);

		shop.Player2Btn();
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("500", shop.coinText.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Player1Stats"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerNum"));

		// A second press on a runner already bought selects it. Its stats go from 1 to 2 and
		// PlayerNum becomes 1. Runner 0 drops back to 1 and the two sprites swap, with no coins
		// spent.
		shop.Player2Btn();
		Assert.Equal(2, PlayerPrefs.GetInt("Player1Stats"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerNum"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player0Stats"));
		Assert.Same(shop.selectedSprite, SpriteOf(shop, 1));
		Assert.Same(shop.selectSprite, SpriteOf(shop, 0));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void RunnerIsNotBoughtWithTooFewCoins()
	{
		// One coin short of the 2000 price, so coins, stats and the sprite must all stay as they
		// were.
		PlayerPrefs.SetInt("Coins", 1999);
		testNew shop = CharacterShop();
		Engine.Run(1);
		shop.Player2Btn();
		Assert.Equal(1999, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player1Stats"));
		Assert.Null(SpriteOf(shop, 1));
	}
}
