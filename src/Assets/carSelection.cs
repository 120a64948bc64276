/*
 * Drives a selection screen that cycles through twenty entries of carMeshObjs, showing one mesh at
 * a time with its heading, stat texts, price and saved magazine count. Clicks are read in Update
 * and raycast from uiCamera. MouseDown swaps a button to its pressed sprite. MouseUp restores all
 * sprites and then acts on the collider's name: it browses, starts play, opens buying, adds a
 * magazine or goes back to the menu. The shared state is the static carIndex and the PlayerPrefs
 * keys "magazine" + index and "iscar" + index + "Purchased". Both are read whenever the display is
 * refreshed. Buying goes through purchasecars, which checks the coin balance held by
 * TotalCoins.staticInstance and hands off to either buyPopUp or InAPPMenu.
 */
using UnityEngine;

/// <summary>
/// All per-index tables here must stay aligned by carIndex: mesh order in carMeshObjs, the
/// showcarINFO and UpdateAmmo switch cases, the prices in purchasecars, and the PlayerPrefs keys.
/// </summary>
public class carSelection : MonoBehaviour
{
	/// <summary>
	/// Runs once for this component, after the first OnEnable, so the magazine fields are still
	/// zero if OnEnable's work needed them; it only prepares the coin display and loads counts.
	/// </summary>
	void Start ()
	{
		Debug.Log("carSelection.cs is Attached to " + this.gameObject.name);
		// GameObject.Find only finds an active object with this exact name and returns null
		// otherwise, so the coin display must be active in the scene when this screen first
		// starts.
		TotalCoinsObj = GameObject.Find("TotalCoins");
		// The coin display is shown by scaling it up here and hidden on exit by scaling it to
		// zero, rather than by deactivating it.
		TotalCoinsObj.transform.localScale = new Vector3(1.963431f, 1.963431f, 1.963431f);

		// Each count defaults to 40 when the key has never been saved, matching the default used
		// by AddMagazine and UpdateAmmo so an unsaved entry starts at 40 everywhere.
		Mp5num = PlayerPrefs.GetInt("magazine0", 40);
		Shotgunnum = PlayerPrefs.GetInt("magazine1", 40);
		Ak47num = PlayerPrefs.GetInt("magazine2", 40);
		M4num = PlayerPrefs.GetInt("magazine3", 40);
		Junum = PlayerPrefs.GetInt("magazine4", 40);

		MiCaiMp5num = PlayerPrefs.GetInt("magazine5", 40);
		MiCaiShotgunnum = PlayerPrefs.GetInt("magazine6", 40);
		MiCaiAk47num = PlayerPrefs.GetInt("magazine7", 40);
		MiCaiM4num = PlayerPrefs.GetInt("magazine8", 40);
		MiCaiJunum = PlayerPrefs.GetInt("magazine9", 40);

		GraffitiMp5num = PlayerPrefs.GetInt("magazine10", 40);
		GraffitiShotgunnum = PlayerPrefs.GetInt("magazine11", 40);
		GraffitiAk47num = PlayerPrefs.GetInt("magazine12", 40);
		GraffitiM4num = PlayerPrefs.GetInt("magazine13", 40);
		GraffitiJunum = PlayerPrefs.GetInt("magazine14", 40);

		GoldenMp5num = PlayerPrefs.GetInt("magazine15", 40);
		GoldenShotgunnum = PlayerPrefs.GetInt("magazine16", 40);
		GoldenAk47num = PlayerPrefs.GetInt("magazine17", 40);
		GoldenM4num = PlayerPrefs.GetInt("magazine18", 40);
		GoldenJunum = PlayerPrefs.GetInt("magazine19", 40);
	}

	/// <summary>
	/// Polls input every frame: left mouse press and release drive the buttons, Escape leaves, P
	/// and Q change coins. It also keeps entry 0 displayed and fades the "+1" sprite.
	/// </summary>
	void Update ()
	{
		//拾取触碰
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			// The press and the release are raycast separately, so a button acts on release over
			// whatever collider lies under the cursor then, not necessarily the one pressed.
			MouseDown(Input.mousePosition);	
		}
		
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			MouseUp(Input.mousePosition);	
		}

		//停止
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// Same exit steps as the Backbutoon case in MouseUp: show the menu, hide this screen,
			// collapse the coin display and clear the animator flag.
			menuObj.SetActive(true);
			this.gameObject.SetActive(false);
			TotalCoinsObj.transform.localScale = new Vector3(0f,0f,0f);
			HeroAnimator.SetBool("SelectionBool", false);
		}

		//增加钱钱
		if (Input.GetKeyUp(KeyCode.P))
		{
			// Goes through the same AddCoins call that AddMagazine uses with a negative amount.
			TotalCoins.staticInstance.AddCoins(999999);
		}

		//清除钱钱
		if (Input.GetKeyUp(KeyCode.Q))
		{
			TotalCoins.staticInstance.ClearCoins();
		}
		
		// While carIndex is 0 this runs every frame, forcing mesh 0 on and indices 1 to 19 off and
		// refreshing the texts. It assumes carMeshObjs holds at least 20 entries, otherwise
		// indexing throws. It also explains why OnEnable skips index 0.
		if (carIndex == 0)
		{
			carMeshObjs[0].SetActive(true);
			carMeshObjs[1].SetActive(false);
			carMeshObjs[2].SetActive(false);
			carMeshObjs[3].SetActive(false);
			carMeshObjs[4].SetActive(false);
			carMeshObjs[5].SetActive(false);
			carMeshObjs[6].SetActive(false);
			carMeshObjs[7].SetActive(false);
			carMeshObjs[8].SetActive(false);
			carMeshObjs[9].SetActive(false);
			carMeshObjs[10].SetActive(false);
			carMeshObjs[11].SetActive(false);
			carMeshObjs[12].SetActive(false);
			carMeshObjs[13].SetActive(false);
			carMeshObjs[14].SetActive(false);
			carMeshObjs[15].SetActive(false);
			carMeshObjs[16].SetActive(false);
			carMeshObjs[17].SetActive(false);
			carMeshObjs[18].SetActive(false);
			carMeshObjs[19].SetActive(false);
			showcarINFO();
		}
		
		//+1特效
		if(PlusOneAlpha >=0)
		{
			// Alpha drops by 0.75 per second, so after AddMagazine sets it to 1 the sprite fades
			// out in about 1.33 seconds. Once it goes below zero the block stops. With the field's
			// default of 0 the first frame nudges it just under zero and leaves it hidden.
			PlusOneAlpha -= 0.75f * Time.deltaTime;
			PlusOne.color = new Color(1f, 1f, 1f, PlusOneAlpha);
		}
	}

	/// <summary>
	/// Handles a click on release: first resets every button to its normal sprite, then raycasts
	/// and dispatches on the collider's name.
	/// </summary>
	void MouseUp(Vector3 mousePostion)
	{
		//纹理切换
		foreach (Renderer render in buttonRenders)
		{
			// buttonTexture[0] is the normal sprite and [1] the pressed one; this undoes whatever
			// MouseDown set, even if the release misses every collider.
			render.GetComponent<SpriteRenderer>().sprite = buttonTexture[0];
		}

		// A 3D Physics raycast up to 500 units, so the buttons need 3D colliders within that
		// distance of uiCamera; the result overwrites the shared hit field.
		Ray ray = uiCamera.ScreenPointToRay(mousePostion);
		if(Physics.Raycast(ray, out hit, 500f))
		{
			switch(hit.collider.name)
			{
				// Collider names are matched exactly, including the spelling "Backbutoon", so
				// renaming a button object breaks its case silently.
				case "next":
					showNextcar ();
					break;
				case "previous":
					showPreviouscar ();
					break;
				case "play":
					// Only shows loadingLevelObj and hides this screen. The chosen entry stays in
					// the static carIndex for code outside this class to read.
					loadingLevelObj.SetActive(true);
					this.gameObject.SetActive(false);
					break;
				// Opens the buy flow for the current index; purchasecars does nothing for index 0,
				// which has no case.
				case "buycar":
					purchasecars ();
				    break;
				case "Backbutoon":
					menuObj.SetActive(true);
					this.gameObject.SetActive(false);
					TotalCoinsObj.transform.localScale = new Vector3(0f,0f,0f);
					HeroAnimator.SetBool("SelectionBool", false);
					break;
				// Each release on this button adds a magazine and charges coins, with no purchase
				// check in this path.
				case "Mbutton":
					AddMagazine();
					break;
			}
		}
	}
	
	/// <summary>
	/// Gives press feedback only: plays the click sound for any collider hit, then swaps the
	/// matching button to its pressed sprite.
	/// </summary>
	void MouseDown(Vector3 mousePostion)
	{
		Ray ray = uiCamera.ScreenPointToRay(mousePostion);
		if(Physics.Raycast(ray, out hit, 500f))
		{
			SoundController.Static.PlayClickSound();
			Debug.Log("mouse hit on " + hit.collider.name);
			// Fixed mapping into buttonRenders: previous 0, next 1, play 2, buycar 3, Mbutton 4,
			// Backbutoon 5, so the inspector array must be ordered that way.
			switch(hit.collider.name)
			{
				case "next":
					buttonRenders[1].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
					break;
				case "previous":
					buttonRenders[0].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
					break;
				case "play":
					buttonRenders[2].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
					break;
				case "buycar":
					buttonRenders[3].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
				    break;
				case "Mbutton":
				    buttonRenders[4].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
				    break;
				case "Backbutoon":
				    buttonRenders[5].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
				    break;
			}
		}
	}
	
	
	/// <summary>
	/// Advances carIndex with wraparound and shows only that mesh. Example with 20 meshes: index 19
	/// becomes 20, which is greater than 19, so it wraps to 0.
	/// </summary>
	void showNextcar()
	{
		carIndex ++;
		if (carIndex > carMeshObjs.Length - 1)
		{
			carIndex = 0;
		}

		// Every mesh is turned off before the chosen one is turned on, so exactly one stays
		// visible regardless of the previous state.
		for (int i = 0; i <= carMeshObjs.Length - 1; i++)
		{
			carMeshObjs[i].SetActive(false);
		}

		carMeshObjs[carIndex].SetActive(true);
		showcarINFO ();
	} 
	
	/// <summary>
	/// Steps carIndex back with wraparound: from 0 it becomes -1 and is set to Length - 1, which is
	/// 19 for twenty meshes.
	/// </summary>
	void showPreviouscar()
	{
		carIndex--;
		if (carIndex < 0)
		{
			carIndex = carMeshObjs.Length - 1;
		}
		
		for (int i = 0; i <= carMeshObjs.Length - 1; i++)
		{
			carMeshObjs [i].SetActive (false);
		}

		carMeshObjs[carIndex].SetActive(true);
		showcarINFO ();
	}

	/// <summary>
	/// Refreshes the buy and play buttons whenever the screen is re-enabled, for example after
	/// returning from buyPopUp or InAPPMenu, so a purchase saved meanwhile shows as playable. Index
	/// 0 is left to Update, which marks it playable every frame.
	/// </summary>
	void OnEnable()
	{
		// carIndex is static and keeps its value while the screen is disabled, so on re-enable it
		// points to the entry that was showing when the screen was left.
		if (carIndex != 0) 
		{
			// The key is built from the index, for example carIndex 7 reads "iscar7Purchased";
			// only a stored value of 1 counts as bought, and a missing key counts as not bought.
			if (PlayerPrefs.GetInt ("iscar" + carIndex + "Purchased", 0) == 1) 
			{
				playButton.SetActive (true);
				buyButton.SetActive (false);
			} 
			else 
			{
				buyButton.SetActive (true);
				playButton.SetActive (false);
			}
		}
	}

	//属性显示
	void showcarINFO()
	{
		// Writes the fixed display data for the current index and chooses play or buy from the
		// saved purchase flag. An index outside 0 to 19 leaves every text unchanged.
		switch(carIndex)
		{
			//MP5
			case 0 :
				// Entry 0 shows a fixed price text and always gets the play button, with no
				// purchase flag read.
				headingText.text = "MP5";
				damageText.text = "2";
				rateTxt.text = "3";
				magazineTxt.text = "3";
				carPriceDisplayText.text = "$ 免费";
				playButton.SetActive(true);
				buyButton.SetActive(false);
				MagazineNumTxt.text = "x" + Mp5num.ToString();
				break;
			//XM1014
			case 1 :
				headingText.text = "XM1014";
				damageText.text = "4";
				rateTxt.text = "1";
				magazineTxt.text = "2";
				carPriceDisplayText.text = "$ 600 ";
				// The same purchase check is repeated in each case from 1 to 19; the key format
				// must match the one OnEnable reads.
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				// Uses the count cached in the field, so it shows what was last loaded by Start or
				// UpdateAmmo, not a fresh PlayerPrefs read.
				MagazineNumTxt.text = "x" + Shotgunnum.ToString();
				break;
			//AK47
			case 2 :
				headingText.text = "AK47";
				damageText.text = "3";
				rateTxt.text = "3";
				magazineTxt.text = "4";
				carPriceDisplayText.text = "$ 1200 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + Ak47num.ToString();
				break;

			// M4
			case 3 :
				headingText.text = "M4";
				damageText.text = "3";
				rateTxt.text = "4";
				magazineTxt.text = "5";
				carPriceDisplayText.text = "$ 2400 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + M4num.ToString();
				break;

			// Sniper rifle -- Ju
			case 4 :
				headingText.text = "狙击步枪";
				damageText.text = "6";
				rateTxt.text = "1";
				magazineTxt.text = "2";
				carPriceDisplayText.text = "$ 3600 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + Junum.ToString();
				break;
			//MP5+
			case 5 :
				headingText.text = "MP5+";
				damageText.text = "4";
				rateTxt.text = "4";
				magazineTxt.text = "4";
				carPriceDisplayText.text = "$ 4800 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + MiCaiMp5num.ToString();
				break;

			//XM1014+
			case 6 :
				headingText.text = "XM1014+";
				damageText.text = "6";
				rateTxt.text = "2";
				magazineTxt.text = "3";
				carPriceDisplayText.text = "$ 6000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + MiCaiShotgunnum.ToString();
				break;
			//AK47+
			case 7 :
				headingText.text = "AK47+";
				damageText.text = "5";
				rateTxt.text = "4";
				magazineTxt.text = "5";
				carPriceDisplayText.text = "$ 7200 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + MiCaiAk47num.ToString();
				break;
			//M4+
			case 8 :
				headingText.text = "M4+";
				damageText.text = "5";
				rateTxt.text = "5";
				magazineTxt.text = "6";
				carPriceDisplayText.text = "$ 8400 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + MiCaiM4num.ToString();
				break;
			//ju+
			case 9 :
				headingText.text = "狙击步枪+";
				damageText.text = "7";
				rateTxt.text = "1";
				magazineTxt.text = "3";
				carPriceDisplayText.text = "$ 9600 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + MiCaiJunum.ToString();
				break;
			//MP5++
			case 10 :
				headingText.text = "MP5++";
				damageText.text = "6";
				rateTxt.text = "5";
				magazineTxt.text = "5";
				carPriceDisplayText.text = "$ 10800 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GraffitiMp5num.ToString();
				break;
			//XM1014++
			case 11 :
				headingText.text = "XM1014++";
				damageText.text = "8";
				rateTxt.text = "2";
				magazineTxt.text = "4";
				carPriceDisplayText.text = "$ 12000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GraffitiShotgunnum.ToString();
				break;
			//AK47++
			case 12 :
				headingText.text = "AK47++";
				damageText.text = "7";
				rateTxt.text = "5";
				magazineTxt.text = "6";
				carPriceDisplayText.text = "$ 14400 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GraffitiAk47num.ToString();
				break;
			//M4++
			case 13 :
				headingText.text = "M4++";
				damageText.text = "7";
				rateTxt.text = "6";
				magazineTxt.text = "7";
				carPriceDisplayText.text = "$ 15600 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GraffitiM4num.ToString();
				break;
			//ju++
			case 14 :
				headingText.text = "狙击步枪++";
				damageText.text = "8";
				rateTxt.text = "1";
				magazineTxt.text = "4";
				carPriceDisplayText.text = "$ 16800 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GraffitiJunum.ToString();
				break;
			//MP5 Gold
			case 15 :
				headingText.text = "MP5-金";
				damageText.text = "7";
				rateTxt.text = "6";
				magazineTxt.text = "6";
				carPriceDisplayText.text = "$ 21000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GoldenMp5num.ToString();
				break;

			case 16 :
				headingText.text = "XM1014-金";
				damageText.text = "9";
				rateTxt.text = "2";
				magazineTxt.text = "5";
				carPriceDisplayText.text = "$ 25000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GoldenShotgunnum.ToString();
				break;

			//AK47 Gold
			case 17 :
				headingText.text = "AK47-金";
				damageText.text = "8";
				rateTxt.text = "6";
				magazineTxt.text = "7";
				carPriceDisplayText.text = "$ 30000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);}
				else{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GoldenAk47num.ToString();
				break;

			case 18 :
				headingText.text = "M4-金";
				damageText.text = "8";
				rateTxt.text = "7";
				magazineTxt.text = "8";
				carPriceDisplayText.text = "$ 35000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GoldenM4num.ToString();
				break;

			//ju Gold
			case 19 :
				headingText.text = "狙击步枪-金";
				damageText.text = "9";
				rateTxt.text = "1";
				magazineTxt.text = "5";
				carPriceDisplayText.text = "$ 42000 ";
				if(PlayerPrefs.GetInt("iscar"+ carIndex + "Purchased",0) == 1)
				{
					playButton.SetActive(true);
					buyButton.SetActive(false);
				}
				else
				{
					buyButton.SetActive(true);
					playButton.SetActive(false);
				}
				MagazineNumTxt.text = "x" + GoldenJunum.ToString();
				break;
		}
	}

	/// <summary>
	/// Resets the "+1" sprite to fully opaque for Update to fade, adds 30 to the current entry's
	/// saved magazine count, refreshes the display and charges 5 coins.
	/// </summary>
	void AddMagazine()
	{
		PlusOne.color = new Color(1f, 1f, 1f, 1f);
		PlusOneAlpha = 1;

		// Reads with the same default of 40, so the first press on an unsaved index stores 70 and
		// the display shows "x70"; the next press stores 100.
		PlayerPrefs.SetInt("magazine" + carIndex, PlayerPrefs.GetInt("magazine" + carIndex, 40) + 30);

		// Must run after the save above, because it reloads every field from PlayerPrefs.
		UpdateAmmo ();

		// Coins are charged by adding a negative amount, with no balance check in this method.
		TotalCoins.staticInstance.AddCoins(-5);
	}

	/// <summary>
	/// Reloads all twenty cached counts from PlayerPrefs, then rewrites only the count text for the
	/// current index; the keys and defaults repeat those in Start.
	/// </summary>
	void UpdateAmmo()
	{
		Mp5num = PlayerPrefs.GetInt("magazine0", 40);
		Shotgunnum = PlayerPrefs.GetInt("magazine1", 40);
		Ak47num = PlayerPrefs.GetInt("magazine2", 40);
		M4num = PlayerPrefs.GetInt("magazine3", 40);
		Junum = PlayerPrefs.GetInt("magazine4", 40);
		
		MiCaiMp5num = PlayerPrefs.GetInt("magazine5", 40);
		MiCaiShotgunnum = PlayerPrefs.GetInt("magazine6", 40);
		MiCaiAk47num = PlayerPrefs.GetInt("magazine7", 40);
		MiCaiM4num = PlayerPrefs.GetInt("magazine8", 40);
		MiCaiJunum = PlayerPrefs.GetInt("magazine9", 40);

		GraffitiMp5num = PlayerPrefs.GetInt("magazine10", 40);
		GraffitiShotgunnum = PlayerPrefs.GetInt("magazine11", 40);
		GraffitiAk47num = PlayerPrefs.GetInt("magazine12", 40);
		GraffitiM4num = PlayerPrefs.GetInt("magazine13", 40);
		GraffitiJunum = PlayerPrefs.GetInt("magazine14", 40);

		GoldenMp5num =  PlayerPrefs.GetInt("magazine15", 40);	
		GoldenShotgunnum = PlayerPrefs.GetInt("magazine16", 40);
		GoldenAk47num = PlayerPrefs.GetInt("magazine17", 40);
		GoldenM4num = PlayerPrefs.GetInt("magazine18", 40);
		GoldenJunum = PlayerPrefs.GetInt("magazine19", 40);
		// Index-to-field mapping identical to the one inside showcarINFO; both must change
		// together.
		switch(carIndex)
		{
			case 0:
				MagazineNumTxt.text = "x" + Mp5num.ToString();
				break;
			case 1:
				MagazineNumTxt.text = "x" + Shotgunnum.ToString();
				break;
			case 2:
				MagazineNumTxt.text = "x" + Ak47num.ToString();
				break;
			case 3:
				MagazineNumTxt.text = "x" + M4num.ToString();
				break;
			case 4:
				MagazineNumTxt.text = "x" + Junum.ToString();
				break;
			case 5:
				MagazineNumTxt.text = "x" + MiCaiMp5num.ToString();
				break;
			case 6:
				MagazineNumTxt.text = "x" + MiCaiShotgunnum.ToString();
				break;
			case 7:
				MagazineNumTxt.text = "x" + MiCaiAk47num.ToString();
				break;
			case 8:
				MagazineNumTxt.text = "x" + MiCaiM4num.ToString();
				break;
			case 9:
				MagazineNumTxt.text = "x" + MiCaiJunum.ToString();
				break;
			case 10:
				MagazineNumTxt.text = "x" + GraffitiMp5num.ToString();
				break;
			case 11:
				MagazineNumTxt.text = "x" + GraffitiShotgunnum.ToString();
				break;
			case 12:
				MagazineNumTxt.text = "x" + GraffitiAk47num.ToString();
				break;
			case 13:
				MagazineNumTxt.text = "x" + GraffitiM4num.ToString();
				break;
			case 14:
				MagazineNumTxt.text = "x" + GraffitiJunum.ToString();
				break;
			case 15:
				MagazineNumTxt.text = "x" + GoldenMp5num.ToString();
				break;
			case 16:
				MagazineNumTxt.text = "x" + GoldenShotgunnum.ToString();
				break;
			case 17:
				MagazineNumTxt.text = "x" + GoldenAk47num.ToString();
				break;
			case 18:
				MagazineNumTxt.text = "x" + GoldenM4num.ToString();
				break;
			case 19:
				MagazineNumTxt.text = "x" + GoldenJunum.ToString();
				break;
		}
	}

	/// <summary>
	/// For indices 1 to 19 it compares the coin balance with that entry's price. If the balance is
	/// enough, it passes the price to buyPopUP.carCost and shows buyPopUp. Otherwise it opens
	/// InAPPMenu. Either way this screen is hidden. Index 0 and any other index do nothing.
	/// </summary>
	void purchasecars() 
	{
		switch(carIndex)
		{
			case 1 :
				// The comparison is inclusive, so exactly 600 coins is enough. For example, 1000
				// coins at index 2 (price 1200) leads to InAPPMenu instead.
				if (TotalCoins.staticInstance.totalCoins >= 600)
				{
					// The price is written before the popup object is activated, so it is already
					// set when that object's enable callbacks run; it must match the price text
					// shown in showcarINFO.
					buyPopUP.carCost = 600;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					// Hiding this screen makes OnEnable refresh the buttons when it is shown
					// again.
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 2 :
				if (TotalCoins.staticInstance.totalCoins >= 1200)
				{
					buyPopUP.carCost = 1200;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 3 :
				if (TotalCoins.staticInstance.totalCoins >= 2400)
				{
					buyPopUP.carCost = 2400;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 4 :
				if (TotalCoins.staticInstance.totalCoins >= 3600)
				{
					buyPopUP.carCost = 3600;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 5 :
				if (TotalCoins.staticInstance.totalCoins >= 4800)
				{
					buyPopUP.carCost = 4800;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 6 :
				if (TotalCoins.staticInstance.totalCoins >= 6000)
				{
					buyPopUP.carCost = 6000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 7 :
				if (TotalCoins.staticInstance.totalCoins >= 7200)
				{
					buyPopUP.carCost = 7200;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 8 :
				if (TotalCoins.staticInstance.totalCoins >= 8400)
				{
					buyPopUP.carCost = 8400;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 9 :
				if (TotalCoins.staticInstance.totalCoins >= 9600)
				{
					buyPopUP.carCost = 9600;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 10 :
				if (TotalCoins.staticInstance.totalCoins >= 10800)
				{
					buyPopUP.carCost = 10800;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 11 :
				if (TotalCoins.staticInstance.totalCoins >= 12000)
				{
					buyPopUP.carCost = 12000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 12 :
				if (TotalCoins.staticInstance.totalCoins >= 14400)
				{
					buyPopUP.carCost = 14400;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 13 :
				if (TotalCoins.staticInstance.totalCoins >= 15600)
				{
					buyPopUP.carCost = 15600;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 14 :
				if (TotalCoins.staticInstance.totalCoins >= 16800)
				{
					buyPopUP.carCost = 16800;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 15 :
				if (TotalCoins.staticInstance.totalCoins >= 21000)
				{
					buyPopUP.carCost = 21000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 16 :
				if (TotalCoins.staticInstance.totalCoins >= 25000)
				{
					buyPopUP.carCost = 25000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 17 :
				if (TotalCoins.staticInstance.totalCoins >= 30000)
				{
					buyPopUP.carCost = 30000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			case 18 :
				if (TotalCoins.staticInstance.totalCoins >= 35000)
				{
					buyPopUP.carCost = 35000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
			// The highest index handled; adding entries means extending this switch, both display
			// switches and carMeshObjs together.
			case 19 :
				if (TotalCoins.staticInstance.totalCoins >= 42000)
				{
					buyPopUP.carCost = 42000;
					buyPopUp.SetActive(true);
					this.gameObject.SetActive(false);
				}
				else
				{
					InAPPMenu.SetActive(true);
					this.gameObject.SetActive(false);
				}
				break;
		}
	}
	
	/// <summary>
	/// Camera that turns mouse positions into rays for both MouseDown and MouseUp.
	/// </summary>
	public Camera uiCamera;
	
	/// <summary>
	/// Ordered as previous, next, play, buycar, Mbutton, Backbutoon; MouseUp resets every element,
	/// so none may be left empty.
	/// </summary>
	public Renderer[] buttonRenders;
	/// <summary>
	/// Two sprites are expected: index 0 normal, index 1 pressed.
	/// </summary>
	public Sprite[] buttonTexture;
	
	/// <summary>
	/// Shared raycast result, overwritten by every click; its value is only meaningful right after
	/// a successful Physics.Raycast.
	/// </summary>
	public RaycastHit hit;

	public GameObject buyButton;
	public GameObject playButton;
	/// <summary>
	/// Shown by purchasecars when the balance covers the price; distinct from the buyPopUP type
	/// whose carCost is set.
	/// </summary>
	public GameObject buyPopUp;
	public GameObject InAPPMenu;
	public GameObject loadingLevelObj;
	
	/// <summary>
	/// Located by name in Start rather than assigned in the inspector.
	/// </summary>
	private GameObject TotalCoinsObj;
	
	/// <summary>
	/// Its "SelectionBool" parameter is set to false whenever this screen is left through Escape or
	/// Backbutoon.
	/// </summary>
	public Animator HeroAnimator;

	/// <summary>
	/// Shows the current entry's magazine count as "x" followed by the number.
	/// </summary>
	public TextMesh MagazineNumTxt;
	/// <summary>
	/// The "+1" sprite whose alpha is driven by PlusOneAlpha in Update.
	/// </summary>
	public SpriteRenderer PlusOne;
	/// <summary>
	/// Cached magazine counts, one per index 0 to 19 in declaration order, loaded from "magazine0"
	/// through "magazine19".
	/// </summary>
	private int Mp5num;
	private int Shotgunnum;
	private int Ak47num;
	private int M4num;
	private int Junum;
	
	private int MiCaiMp5num;
	private int MiCaiShotgunnum;
	private int MiCaiAk47num;
	private int MiCaiM4num;
	private int MiCaiJunum;

	private int GraffitiMp5num;
	private int GraffitiShotgunnum;
	private int GraffitiAk47num;
	private int GraffitiM4num;
	private int GraffitiJunum;
	
	private int GoldenMp5num;
	private int GoldenShotgunnum;
	private int GoldenAk47num;
	private int GoldenM4num;
	private int GoldenJunum;
	
	//+1特效
	private float PlusOneAlpha;

	/// <summary>
	/// The menu object shown again when this screen is left.
	/// </summary>
	public GameObject menuObj;
	/// <summary>
	/// Static, so its value is shared by every instance and outlives disabling this object; starts
	/// at 0, which Update treats as the default entry.
	/// </summary>
	public static int carIndex;
	/// <summary>
	/// One mesh object per index; only the one at carIndex is active after browsing.
	/// </summary>
	public GameObject[] carMeshObjs;
	/// <summary>
	/// Display texts filled by showcarINFO; the stat values are fixed strings and are not computed.
	/// </summary>
	public TextMesh damageText,carPriceDisplayText, headingText, rateTxt, magazineTxt;
}
