// The start's scene: the weapon shop as Unity would load it from its scene file, built here in code
// with blank sprites for the art, and the frames Unity would run, fed from typed commands.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopScene
{
	public ShopScene ()
	{
		// LoadScene comes first because it empties the object list, so anything made earlier would
		// be unseen by Find and Raycast.
		SceneManager.LoadScene("carSelection");
		Camera uiCamera = new GameObject("UICamera").AddComponent<Camera>();

		coinsObj = new GameObject("TotalCoins");
		coinsObj.AddComponent<TextMesh>();
		coinsObj.AddComponent<TotalCoins>();
		// The click hangs on its own object, so a played click prints "[sound] ClickSound", the
		// line the tests look for.
		new GameObject("SoundController").AddComponent<SoundController>().clickSound = new GameObject("ClickSound").AddComponent<AudioSource>();

		// These screens start inactive, so scripts added to them do not wake until they are first
		// shown.
		menuObj = Hidden("menu");
		InAPPMenu = Hidden("InAPPMenu");
		loadingLevelObj = Hidden("loadingLevel");
		buyPopUpObj = Hidden("buyPopUp");
		buyPopUP popUp = buyPopUpObj.AddComponent<buyPopUP>();
		popUp.uiCamera = uiCamera;
		// The yes and no boxes are children of the pop-up, so Raycast skips them while it is
		// hidden.
		Button("yes", 300, 240, buyPopUpObj);
		Button("no", 500, 240, buyPopUpObj);

		//the menu sets it when it opens the shop
		HeroAnimator = new GameObject("hero").AddComponent<Animator>();
		HeroAnimator.SetBool("SelectionBool", true);

		shopObj = Hidden("carSelection");
		popUp.carSelectionObj = shopObj;
		shop = shopObj.AddComponent<carSelection>();
		shop.uiCamera = uiCamera;
		shop.buttonTexture = buttonTexture;
		// play and buycar share the centre (400, 60); only whichever of them the shop leaves
		// active can be hit.
		shop.buttonRenders = new Renderer[] { Button("previous", 80, 240, shopObj), Button("next", 720, 240, shopObj), Button("play", 400, 60, shopObj), Button("buycar", 400, 60, shopObj), Button("Mbutton", 620, 60, shopObj), Button("Backbutoon", 60, 430, shopObj) };
		// Indexes 2 and 3 follow the array order above; reordering it changes which objects become
		// playButton and buyButton.
		shop.playButton = shop.buttonRenders[2].gameObject;
		shop.buyButton = shop.buttonRenders[3].gameObject;
		shop.buyPopUp = buyPopUpObj;
		shop.InAPPMenu = InAPPMenu;
		shop.loadingLevelObj = loadingLevelObj;
		shop.menuObj = menuObj;
		shop.HeroAnimator = HeroAnimator;
		// Weapons are numbered 0 to 19; previous from 0 shows mesh 19.
		shop.carMeshObjs = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			shop.carMeshObjs[i] = new GameObject("weapon" + i);
		}
		shop.headingText = Text("heading");
		shop.damageText = Text("damage");
		shop.rateTxt = Text("rate");
		shop.magazineTxt = Text("magazine");
		shop.carPriceDisplayText = Text("price");
		shop.MagazineNumTxt = Text("ammo");
		shop.PlusOne = new GameObject("PlusOne").AddComponent<SpriteRenderer>();

		shopObj.SetActive(true);
		// The shop is shown before Start is sent because SendMessage does nothing on an inactive
		// object; the idle frame then prints the first screen.
		shopObj.SendMessage("Start");
		Frame(KeyCode.None, KeyCode.None, new Vector3());
	}

	//a button's name clicks its centre; Escape, P and Q are released; wait runs one second
	public void Run (string command)
	{
		switch(command)
		{
			case "Escape":
			case "P":
			case "Q":
				// A key command is a single key-up frame; a button is a press frame then a release
				// frame at its box centre.
				Frame(KeyCode.None, Enum.Parse<KeyCode>(command), new Vector3());
				break;
			case "wait":
				// Sixty frames at 1/60 s make the second the +1 fade test counts on.
				for (int i = 0; i < 60; i++)
				{
					Frame(KeyCode.None, KeyCode.None, new Vector3());
				}
				break;
			default:
				if (buttons.TryGetValue(command, out Vector3 centre))
				{
					Frame(KeyCode.Mouse0, KeyCode.None, centre);
					Frame(KeyCode.None, KeyCode.Mouse0, centre);
				}
				else
				{
					// An unknown command only prints help; no frame runs.
					Console.WriteLine("type a button (" + string.Join(", ", buttons.Keys) + "), Escape, P, Q or wait");
				}
				break;
		}
	}

	//one frame at 1/60 s; the screen is printed when it changes
	void Frame (KeyCode keyDown, KeyCode keyUp, Vector3 mousePosition)
	{
		// Input is overwritten each frame, so a key counts as down or up in exactly one frame.
		Input.keyDown = keyDown;
		Input.keyUp = keyUp;
		Input.mousePosition = mousePosition;
		Time.deltaTime = 1f / 60f;
		shopObj.SendMessage("Update");
		// If the shop opens the pop-up during this frame, the pop-up still updates now and sees
		// the same key-up.
		buyPopUpObj.SendMessage("Update");
		string screen = Screen();
		// Idle frames print nothing unless something shown changes, such as the +1 alpha at one
		// decimal.
		if (screen != shownScreen)
		{
			Console.WriteLine(screen);
			shownScreen = screen;
		}
	}

	string Screen ()
	{
		List<string> open = new List<string>();
		if (shopObj.activeSelf)
		{
			open.Add("shop");
		}
		if (buyPopUpObj.activeSelf)
		{
			open.Add("buy pop-up (carCost " + buyPopUP.carCost + ")");
		}
		if (InAPPMenu.activeSelf)
		{
			open.Add("coin shop");
		}
		if (loadingLevelObj.activeSelf)
		{
			open.Add("loading screen");
		}
		if (menuObj.activeSelf)
		{
			open.Add("menu");
		}
		string screen = "open: " + string.Join(", ", open) + " | coins " + coinsObj.GetComponent<TextMesh>().text
			+ (coinsObj.transform.localScale.x > 0 ? " (shown)" : " (hidden)") + " | SelectionBool " + HeroAnimator.GetBool("SelectionBool");
		if (shopObj.activeSelf)
		{
			List<string> meshes = new List<string>();
			for (int i = 0; i < shop.carMeshObjs.Length; i++)
			{
				if (shop.carMeshObjs[i].activeSelf)
				{
					meshes.Add(i.ToString());
				}
			}
			List<string> pressed = new List<string>();
			foreach (Renderer render in shop.buttonRenders)
			{
				// A button counts as pressed while it shows the second sprite.
				if (render.GetComponent<SpriteRenderer>().sprite == shop.buttonTexture[1])
				{
					pressed.Add(render.name);
				}
			}
			screen += "\n  " + shop.headingText.text + " | damage " + shop.damageText.text + " | rate " + shop.rateTxt.text
				+ " | magazine " + shop.magazineTxt.text + " | " + shop.carPriceDisplayText.text.Trim() + " | " + shop.MagazineNumTxt.text
				+ " | mesh " + string.Join(",", meshes) + (shop.playButton.activeSelf ? " | play" : "") + (shop.buyButton.activeSelf ? " | buy" : "")
				+ " | pressed: " + string.Join(",", pressed) + " | +1 alpha " + Math.Max(0f, shop.PlusOne.color.a).ToString("0.0");
		}
		return screen;
	}

	GameObject Hidden (string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.SetActive(false);
		return hidden;
	}

	TextMesh Text (string name)
	{
		return new GameObject(name).AddComponent<TextMesh>();
	}

	Renderer Button (string name, float x, float y, GameObject screen)
	{
		GameObject button = new GameObject(name);
		button.transform.parent = screen.transform;
		BoxCollider box = button.AddComponent<BoxCollider>();
		// z 10 with depth 1 puts the box face at 9.5, in front of a ray starting at z 0 and within
		// the 500 limit.
		box.center = new Vector3(x, y, 10f);
		box.size = new Vector3(120f, 60f, 1f);
		// A repeated name would overwrite the earlier centre; all eight names here differ.
		buttons[name] = box.center;
		SpriteRenderer render = button.AddComponent<SpriteRenderer>();
		render.sprite = buttonTexture[0];
		return render;
	}

	public carSelection shop;
	public GameObject shopObj, buyPopUpObj, InAPPMenu, loadingLevelObj, menuObj, coinsObj;
	public Animator HeroAnimator;
	//blank art for a button, normal and pressed
	Sprite[] buttonTexture = new Sprite[] { new Sprite(), new Sprite() };
	Dictionary<string, Vector3> buttons = new Dictionary<string, Vector3>();
	string shownScreen;
}
