/*
 * Holds the coin total, loaded from the PlayerPrefs key TotalCoins on Awake; AddCoins and
 * ClearCoins save it back and rewrite the TextMesh on the same object.
 */
using UnityEngine;

public class TotalCoins : MonoBehaviour
{
	void Awake ()
	{
		staticInstance = this;
		totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		// GetComponent finds the TextMesh only if it was added before this script, as the scene
		// builds it.
		ShowCoins();
	}

	public void AddCoins(int coins)
	{
		// A negative amount spends coins; no lower bound is checked here.
		totalCoins += coins;
		SaveCoins();
	}

	public void ClearCoins()
	{
		totalCoins = 0;
		SaveCoins();
	}

	void SaveCoins()
	{
		PlayerPrefs.SetInt("TotalCoins", totalCoins);
		ShowCoins();
	}

	void ShowCoins()
	{
		GetComponent<TextMesh>().text = totalCoins.ToString();
	}

	public static TotalCoins staticInstance;
	public int totalCoins;
}
