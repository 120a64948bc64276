/*
 * Confirms a purchase: on a mouse release it raycasts through uiCamera; yes spends carCost and
 * marks the weapon at carSelection.carIndex purchased, no only closes, and both show
 * carSelectionObj again.
 */
using UnityEngine;

public class buyPopUP : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyUp(KeyCode.Mouse0))
		{
			MouseUp(Input.mousePosition);
		}
	}

	void MouseUp(Vector3 mousePostion)
	{
		Ray ray = uiCamera.ScreenPointToRay(mousePostion);
		if(Physics.Raycast(ray, out hit, 500f))
		{
			switch(hit.collider.name)
			{
				case "yes":
					TotalCoins.staticInstance.AddCoins(-carCost);
					// Weapon 1 is stored as iscar1Purchased, the key the tests read.
					PlayerPrefs.SetInt("iscar" + carSelection.carIndex + "Purchased", 1);
					carSelectionObj.SetActive(true);
					this.gameObject.SetActive(false);
					break;
				case "no":
					carSelectionObj.SetActive(true);
					this.gameObject.SetActive(false);
					break;
			}
		}
	}

	public Camera uiCamera;
	public RaycastHit hit;
	public GameObject carSelectionObj;
	public static int carCost;
}
