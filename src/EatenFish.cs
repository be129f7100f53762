/*
 * Counts eaten fishes and writes the count to a GUIText every frame. OnEaten adds one and resets
 * the fish icon's inset. GetEaten hands the count to SaveManager when it saves.
 */
using UnityEngine;
using System.Collections;

public class EatenFish : MonoBehaviour {
	public GUIText eatenFishes;
	public GUITexture eatenFishesFish;
	int eatCount;
	
	// Use this for initialization
	void Start () {
		if(!eatenFishes)
		{
			eatenFishes = GameObject.Find("GUIEaten").guiText;
		}
		if(!eatenFishesFish)
		{
			eatenFishesFish = GameObject.Find("GUITEXFish").guiTexture;
		}
	}
	
	// Update is called once per frame
	void Update () {
		OnUpdateGUI();
	}
	
	
	void OnUpdateGUI()
	{
		eatenFishes.text = eatCount.ToString();
	}

	void OnEaten()
	{
		eatCount++;
		OnReScaleGUITex();
	}
	
	void OnScaleGUITEX()
	{
		eatenFishesFish.pixelInset = new Rect(-160,-240,320,480);
		StartCoroutine(Reset());
	}
	
	void OnReScaleGUITex()
	{
		// The 64 by 29 rect is offset by its own size, so the icon sits left of and below the
		// object's screen position.
		eatenFishesFish.pixelInset = new Rect(-64,-29,64,29);
	}

	public int GetEaten()
	{
		return eatCount;
	}
	
	IEnumerator Reset()
	{
		yield return new WaitForSeconds(0.2f);
	}
}
