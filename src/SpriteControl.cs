using UnityEngine;

/// <summary>
/// Sprite-sheet animator: one row of the sheet per AnimationType, framesPerRow frames in a row,
/// shown through the renderer's material offset and scale.
/// </summary>
public class SpriteControl : MonoBehaviour
{
	public enum AnimationType
	{
		stayRight,
		goRight,
		jumpRight,
		attackRight,
		runStopLeft,
		jumpLeft,
		goLeft
	}

	public int framesPerRow = 4;
	public float framesPerSecond = 10;
	public bool looping = true;

	AnimationType asked;
	AnimationType shown;
	float timer;

	/// <summary>
	/// The type asked for last in a frame is the one shown.
	/// </summary>
	public void SetAnimation(AnimationType type)
	{
		asked = type;
	}

	/// <summary>
	/// Restarts at the first frame only when the row differs from the previous frame's; without
	/// looping the last frame is held.
	/// </summary>
	void LateUpdate()
	{
		if (asked != shown)
		{
			shown = asked;
			timer = 0;
		}
		else
		{
			timer += Time.deltaTime;
		}

		int frame = (int)(timer * framesPerSecond);
		if (looping)
		{
			frame = frame % framesPerRow;
		}
		else if (frame > framesPerRow - 1)
		{
			frame = framesPerRow - 1;
		}

		int rows = System.Enum.GetValues(typeof(AnimationType)).Length;
		renderer.material.mainTextureScale = new Vector2(1.0f / framesPerRow, 1.0f / rows);
		renderer.material.mainTextureOffset = new Vector2((float)frame / framesPerRow, 1.0f - (float)((int)shown + 1) / rows);
	}
}
