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
		foreach (FieldInfo field in typeof(ShopKeeper).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			if (field.FieldType == typeof(Text) || field.FieldType == typeof(Button))
			{
				field.SetValue(shop, new GameObject(field.Name).AddComponent(field.FieldType));
			}
			else if (field.FieldType == typeof(GameObject))
			{
				GameObject parent = new GameObject(field.Name);
				for (int i = 0; i < 5; i++)
				{
					GameObject marker = new GameObject("level " + (i + 1));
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
}
