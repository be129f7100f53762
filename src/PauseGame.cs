using UnityEngine;
using System.Collections;

/// <summary>
/// Escape toggles pause, but only once GameStart.isStart is set. Pausing raises the static isPause
/// flag and shows the label. Unpausing runs a 3-2-1 countdown and clears the flag only when it
/// ends.
/// </summary>
public class PauseGame : MonoBehaviour {
	bool localPause;
	public static bool isPause = false;
	public GUIText guiPaused;
	private bool countingDown;

	// Use this for initialization
	void Start () {
		if(!guiPaused) {
			Debug.Log("Please assign a Paused state gui element to the game.. Invoked from script : "+this.ToString());
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(!GameStart.isStart)
		{
			return;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape is ignored during the countdown, so the countdown can't be restarted or
			// interrupted.
			if(countingDown)
			{
				return;
			}


			localPause = !localPause;
			if(localPause == true) {
				isPause = true;
				guiPaused.gameObject.SetActive(true);
			}

			if (localPause == false) {
				countingDown = true;
				StartCoroutine(CountDown());
			}
		}


	}

	IEnumerator CountDown()
	{
		guiPaused.text = "3";
		// Each step waits 0.8 s, so play resumes 2.4 s after Escape.
		yield return new WaitForSeconds(0.8f);
		guiPaused.text = "2";
		yield return new WaitForSeconds(0.8f);
		guiPaused.text = "1";
		yield return new WaitForSeconds(0.8f);

		Time.timeScale = 1;
		isPause = false;
		countingDown = false; 
		guiPaused.text = "Paused";
		// The label text is set back to Paused before it is hidden, ready for the next pause.
		guiPaused.gameObject.SetActive(false);
	}
}
