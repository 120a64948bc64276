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

	ShopScene scene;
}
