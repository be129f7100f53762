/*
 * Runs the title screen and the switch into play. Start sets the tap prompt's colour to zero alpha
 * and shows a bubble burst for three seconds. Each frame, Update pulses the prompt's alpha and,
 * once play begins, fades in the shark shadow. OnStart, called by InputStart on a click, hides the
 * title elements and shows the in-game text. It also enables the player and shark, loads saved
 * data and raises the static isStart flag, which stops the pulse and starts the shadow fade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameStart : MonoBehaviour
{
	/// <summary>
	/// Static so other scripts can read whether play has begun; Start resets it to false when the
	/// scene loads.
	/// </summary>
	public static bool isStart;

	public GUIText guiTap;
	public GUIText guiFish;
	public GUIText guiDistance;
	public GUITexture texTitle;
	public GUITexture texFish;

	public GameObject playerInput;
	public GameObject gameInput;
	public GameObject sharkShadow;
	public GameObject shark;
	public GameObject bubbles;

	public float sharkFadeTime = 0;

	PlayerControl pc;
	SaveManager sm;

	public float fadeDuration = 2f;

	/// <summary>
	/// Counts down from fadeDuration to minus fadeDuration: positive values drive the fade-in half
	/// of the pulse and negative values the fade-out half.
	/// </summary>
	float timeLeft;

	/// <summary>
	/// The prompt's original RGB, kept so each alpha change writes the same colour back.
	/// </summary>
	float origRed;
	float origGreen;
	float origBlue;

	public AudioClip clipGrowl;
	public AudioClip clipBubbles;

	void Start ()
	{
		isStart = false;
		pc = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
		sm = GetComponent<SaveManager>();

		bubbles.SetActive(true);
		AudioSource.PlayClipAtPoint(clipBubbles, transform.position, 1f);
		StartCoroutine(DeactivateBubbles());

		timeLeft = fadeDuration;
		origBlue = guiTap.font.material.color.b;
		origGreen = guiTap.font.material.color.g;
		origRed = guiTap.font.material.color.r;
		guiTap.font.material.color = new Color(origRed, origGreen, origBlue, 0f);

	}

	void Update ()
	{
		OnFade();
		OnSharkFade();
	}

	void OnFade()
	{
		if (isStart)
		{
			return;
		}
		if (timeLeft > 0)
		{
			Fade(true);
		}
		else if (timeLeft > -fadeDuration)
		{
			Fade(false);
		}

		// Restarts the cycle, so with fadeDuration 2 one full pulse takes about four seconds.
		if (timeLeft < -fadeDuration)
		{
			timeLeft = fadeDuration;
		}

		timeLeft -= Time.deltaTime;
	}

	void OnSharkFade()
	{
		if (sharkShadow == null)
		{
			return;
		}
		// Once the shadow is fully opaque it is destroyed a second later, after which sharkShadow
		// compares equal to null and the early return above ends the work.
		if (sharkShadow.renderer.material.color.a >= 1)
		{
			Destroy(sharkShadow, 1);

		}
		if (isStart)
		{

			if (sharkShadow.renderer.material.color.a < 1)
			{
				// Alpha equals the seconds since play began, so the shadow takes one second to
				// become opaque.
				sharkFadeTime += Time.deltaTime;
				sharkShadow.renderer.material.color = new Color(1, 1, 1, sharkFadeTime);
			}
		}
	}

	void Fade(bool fadeIn)
	{
		if (fadeIn)
		{
			float a = timeLeft / fadeDuration;
			if (a > 1)
			{
				a = 1;
			}
			guiTap.font.material.color = new Color(origRed, origGreen, origBlue, 1 - a);
		}
		else
		{
			// Example: with fadeDuration 2 and timeLeft -0.5, a is 0.25 and the alpha is 0.75.
			float a = timeLeft / -fadeDuration;
			if (a < 0)
			{
				a = 0;
			}
			guiTap.font.material.color = new Color(origRed, origGreen, origBlue, 1 - a);
		}
	}

	public void OnStart()
	{
		guiTap.gameObject.SetActive(false);
		texTitle.gameObject.SetActive(false);
		texFish.gameObject.SetActive(true);

		guiFish.gameObject.SetActive(true);
		guiDistance.gameObject.SetActive(true);

		playerInput.SetActive(true);
		gameInput.SetActive(false);

		// Restores full alpha on the shared font material, which was left mid-pulse when isStart
		// stopped OnFade.
		guiTap.font.material.color = new Color(origRed, origGreen, origBlue, 1);

		pc.enabled = true;

		isStart = true;

		shark.gameObject.SetActive(true);

		sm.LoadGame();

		AudioSource.PlayClipAtPoint(clipGrowl, transform.position, 1f);
	}

	IEnumerator DeactivateBubbles()
	{
		yield return new WaitForSeconds(3);
		bubbles.SetActive(false);
	}
}
