/*
 * Runs the shop screen. Start pairs each item in object2sell with its price, keying sellPrice by
 * list position, so price needs at least as many entries as object2sell. OnShopEnable, called from
 * ShopButton, hides and remembers every GUITexture and GUIText in the scene, then activates the
 * shop's children. Escape re-enables the remembered GUI and the main camera. OnBuy compares the
 * money set by SetMoney against the price and, when it is enough, swaps the visible player
 * renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shop : MonoBehaviour
{
	public List<Transform> object2sell;
	public Dictionary<Transform, bool> sellObject = new Dictionary<Transform, bool>();

	public List<int> price;
	public Dictionary<int ,int> sellPrice = new Dictionary<int, int>();

	public int money;

	public int priceTemp;

	private Transform shopObject;

	public Vector3 startPos;

	public List<GUITexture> resetTexObjects;
	public List<GUIText> resetGUIObjects;

	public List<MeshRenderer> playerRenderer;

	public Camera mainCam;

	void Start ()
	{
		int index = 0;
		foreach (Transform t in object2sell)
		{
			sellObject.Add(t, false);
			sellPrice.Add(index, price[index]);
			index++;
		}
	}

	void Update ()
	{
		OnBackButton();
	}

	private void OnExpandShop()
	{

	}

	public void OnShopEnable()
	{
		GUITexture[] allTexts = (GUITexture[])FindObjectsOfType(typeof(GUITexture));

		foreach (GUITexture gui in allTexts)
		{
			resetTexObjects.Add(gui);
		}
		foreach (GUITexture gui in allTexts)
		{
			gui.enabled = false;
		}

		GUIText[] allTextGUI = (GUIText[])FindObjectsOfType(typeof(GUIText));

		foreach (GUIText gui in allTextGUI)
		{
			resetGUIObjects.Add(gui);
		}
		foreach (GUIText gui in allTextGUI)
		{
			gui.enabled = false;
		}

		foreach (Transform t in transform)
		{
			foreach (Transform c in t)
			{
				c.gameObject.SetActive(true);
			}
			t.gameObject.SetActive(true);
		}
	}

	public void OnBuy(int id)
	{
		// An id with no entry leaves priceTemp at 0, so the check passes for any non-negative
		// money.
		sellPrice.TryGetValue(id, out priceTemp);
		if (money >= priceTemp)
		{
			OnActivePlayer(id);
			Debug.Log("Bought");
		}
		else { Debug.Log("NOT ENOUGH MONEY");}
	}

	private void OnBackButton()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			foreach (GUITexture gui in resetTexObjects)
			{
				gui.enabled = true;
			}
			foreach (GUIText gui in resetGUIObjects)
			{
				gui.enabled = true;
			}
			mainCam.gameObject.SetActive(true);
		}
	}

	void OnActivePlayer(int id)
	{
		switch (id)
		{
			// Id 1 switches from the first renderer in playerRenderer to the second; other ids
			// change nothing.
			case 1:
			playerRenderer[0].enabled = false;
			playerRenderer[1].enabled = true;
			break;
			case 2:
			break;
		}
	}

	public void SetMoney(int m)
	{
		money = m;
	}
}
