/*
 * Passes a click on this object to the Shop component's OnBuy with this button's id.
 */
using UnityEngine;

public class BuyBut : MonoBehaviour {
Shop s;
public int id;
	// Use this for initialization
	void Start () {
		if(!s)
		{
			s = GameObject.Find("Shop").GetComponent<Shop>();
		}
	}
	
	void OnMouseDown()
	{
		s.OnBuy(id);
	}
}
