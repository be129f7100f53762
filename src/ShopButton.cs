/*
 * Opens the shop on a click. It plays the optional sound, passes the saved TinyFish count to the
 * Shop as its money, switches from the main camera to the shop camera and calls OnShopEnable.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour 
{
	public Camera main;
	public Camera shopCam;
	public Shop s;
	EatenFish ef;

	public AudioClip clipShop;

	void Start()
	{
		if (!s)
		{
			s = GameObject.Find("Shop").GetComponent<Shop>();
		}
		ef = GameObject.FindWithTag("GameController").GetComponent<EatenFish>();
	}

	void Update()
	{
	
	}

	void OnMouseDown()
	{
		if (clipShop)
		{
			AudioSource.PlayClipAtPoint(clipShop, transform.position, 1);
		}
		s.SetMoney(PlayerPrefs.GetInt("TinyFish"));
		shopCam.gameObject.SetActive(true);
		main.gameObject.SetActive(false);
		s.OnShopEnable();
	}
}
