/*
 * Drives a fresh ShopScene with typed commands and checks the shop's texts, open screens, coin
 * total and saved flags. The constructor clears PlayerPrefs and carIndex because both are static
 * and would carry over between tests. Tests that build a second scene midway keep PlayerPrefs,
 * which is how saved coins, purchases and rounds are checked across reloads.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

//one class: the tests share static state (PlayerPrefs, carSelection.carIndex), so they run one after another
public class ShopTests
{
	public ShopTests ()
	{
		PlayerPrefs.DeleteAll();
		carSelection.carIndex = 0;
		scene = new ShopScene();
	}

	[Fact]
	public void OpeningTheShopShowsTheFreeMp5WithPlayAndTheCoins()
	{
		Assert.Equal("MP5", scene.shop.headingText.text);
		Assert.Equal("$ 免费", scene.shop.carPriceDisplayText.text);
		Assert.Equal("x40", scene.shop.MagazineNumTxt.text);
		Assert.True(scene.shop.playButton.activeSelf);
		Assert.False(scene.shop.buyButton.activeSelf);
		Assert.True(scene.shop.carMeshObjs[0].activeSelf);
		Assert.Equal(1.963431f, scene.coinsObj.transform.localScale.x);
	}

	[Fact]
	public void BrowsingShowsEachWeaponAndWrapsAtBothEnds()
	{
		// From index 0, previous wraps to the last weapon, 19.
		scene.Run("previous");
		Assert.Equal("狙击步枪-金", scene.shop.headingText.text);
		Assert.Equal("$ 42000 ", scene.shop.carPriceDisplayText.text);
		Assert.True(scene.shop.buyButton.activeSelf);
		Assert.False(scene.shop.playButton.activeSelf);
		Assert.Single(scene.shop.carMeshObjs, mesh => mesh.activeSelf);
		Assert.True(scene.shop.carMeshObjs[19].activeSelf);

		scene.Run("next");
		Assert.Equal("MP5", scene.shop.headingText.text);
		scene.Run("next");
		Assert.Equal("XM1014 4 1 2 x40", string.Join(" ", scene.shop.headingText.text, scene.shop.damageText.text, scene.shop.rateTxt.text, scene.shop.magazineTxt.text, scene.shop.MagazineNumTxt.text));
		Assert.Single(scene.shop.carMeshObjs, mesh => mesh.activeSelf);
		Assert.True(scene.shop.carMeshObjs[1].activeSelf);
	}

	[Fact]
	public void BuyingAWeaponTakesItsPriceAndThenShowsPlay()
	{
		scene.Run("P");
		// P first adds coins so the 600 price of weapon 1 is affordable.
		scene.Run("next");
		scene.Run("buycar");
		Assert.True(scene.buyPopUpObj.activeSelf);
		Assert.False(scene.shopObj.activeSelf);
		Assert.Equal(600, buyPopUP.carCost);

		scene.Run("yes");
		Assert.False(scene.buyPopUpObj.activeSelf);
		Assert.True(scene.shopObj.activeSelf);
		// 999999 minus 600 is 999399.
		Assert.Equal(999399, TotalCoins.staticInstance.totalCoins);
		Assert.True(scene.shop.playButton.activeSelf);
		Assert.False(scene.shop.buyButton.activeSelf);
		// Moving away and back shows the purchase is read from PlayerPrefs, not only held in the
		// current view.
		scene.Run("next");
		scene.Run("previous");
		Assert.True(scene.shop.playButton.activeSelf);
	}

	[Fact]
	public void TooFewCoinsOpensTheCoinShopAndNoBuysNothing()
	{
		// Without P the total is 0, so buycar opens the coin shop instead of the pop-up.
		scene.Run("next");
		scene.Run("buycar");
		Assert.True(scene.InAPPMenu.activeSelf);
		Assert.False(scene.buyPopUpObj.activeSelf);
		Assert.False(scene.shopObj.activeSelf);

		// The new scene keeps PlayerPrefs but shows the shop again, so P and buycar reach the
		// pop-up.
		scene = new ShopScene();
		scene.Run("P");
		scene.Run("buycar");
		scene.Run("no");
		Assert.True(scene.shopObj.activeSelf);
		Assert.False(scene.buyPopUpObj.activeSelf);
		Assert.Equal(999999, TotalCoins.staticInstance.totalCoins);
		Assert.Equal(0, PlayerPrefs.GetInt("iscar1Purchased", 0));
		Assert.True(scene.shop.buyButton.activeSelf);
	}

	[Fact]
	public void BuyingAMagazineAddsThirtyRoundsToTheShownWeaponAndFlashesPlusOne()
	{
		scene.Run("P");
		scene.Run("Mbutton");
		Assert.Equal("x70", scene.shop.MagazineNumTxt.text);
		// The magazine costs 5: 999999 minus 5 is 999994, and 40 plus 30 rounds gives x70.
		Assert.Equal(999994, TotalCoins.staticInstance.totalCoins);
		// The flash fades 0.75 a second: one frame after the click leaves 0.9875, sixty more leave
		// 0.2375.
		Assert.Equal(0.9875f, scene.shop.PlusOne.color.a, 0.001f);
		scene.Run("wait");
		Assert.Equal(0.2375f, scene.shop.PlusOne.color.a, 0.001f);
		scene.Run("wait");
		Assert.True(scene.shop.PlusOne.color.a <= 0);

		scene = new ShopScene();
		// The saved 70 rounds belong to weapon 0 only; weapon 1 still shows 40.
		Assert.Equal("x70", scene.shop.MagazineNumTxt.text);
		scene.Run("next");
		Assert.Equal("x40", scene.shop.MagazineNumTxt.text);
	}

	[Fact]
	public void PlayOpensTheLoadingScreenWithTheChosenWeapon()
	{
		// Marking weapon 1 purchased shows play there without spending coins.
		PlayerPrefs.SetInt("iscar1Purchased", 1);
		scene.Run("next");
		scene.Run("play");
		Assert.True(scene.loadingLevelObj.activeSelf);
		Assert.False(scene.shopObj.activeSelf);
		Assert.Equal(1, carSelection.carIndex);
	}

	[Fact]
	public void BackButtonAndEscapeShowTheMenu()
	{
		// Each way back runs on a fresh scene so neither depends on the other's state.
		foreach (string back in new string[] { "Backbutoon", "Escape" })
		{
			scene = new ShopScene();
			scene.Run(back);
			Assert.True(scene.menuObj.activeSelf);
			Assert.False(scene.shopObj.activeSelf);
			Assert.Equal(0f, scene.coinsObj.transform.localScale.x);
			Assert.False(scene.HeroAnimator.GetBool("SelectionBool"));
		}
	}

	[Fact]
	public void PAddsCoinsAndQClearsThemAndTheTotalIsKept()
	{
		scene.Run("P");
		Assert.Equal("999999", scene.coinsObj.GetComponent<TextMesh>().text);
		scene = new ShopScene();
		Assert.Equal("999999", scene.coinsObj.GetComponent<TextMesh>().text);
		scene.Run("Q");
		Assert.Equal("0", scene.coinsObj.GetComponent<TextMesh>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins", -1));
	}

	[Fact]
	public void PressingAButtonClicksAndShowsItsPressedSpriteUntilRelease()
	{
		foreach (string button in new string[] { "previous", "next", "play", "buycar", "Mbutton", "Backbutoon" })
		{
			// The test constructor resets carIndex once per test, so each loop pass resets it by
			// hand.
			carSelection.carIndex = 0;
			scene = new ShopScene();
			if (button == "buycar")
			{
				// buycar shows only on an unowned weapon, so the loop first moves off MP5 at index
				// 0.
				scene.Run("next");
			}
			// The pressed sprite shows only in the screen printed between press and release, so
			// console output is captured.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			scene.Run(button);
			Console.SetOut(console);
			Assert.Contains("[sound] ClickSound", output.ToString());
			// The trailing " |" checks that this button alone was pressed.
			Assert.Contains("pressed: " + button + " |", output.ToString());
			Assert.All(scene.shop.buttonRenders, render => Assert.Same(scene.shop.buttonTexture[0], render.GetComponent<SpriteRenderer>().sprite));
		}
	}

	ShopScene scene;
}
