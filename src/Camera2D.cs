/*
 * A camera that follows a target in LateUpdate. It keeps the camera at least at minimumHeight,
 * holds x between minimumWidth and maximumWidth, and sets z back by zOffset. After placing the
 * camera, it adds a random shake that fades out, and a roll around z that swings back and forth on
 * a timer. Shake and roll act on the position and angle set in that same frame.
 */
using UnityEngine;
using System.Collections;

public class Camera2D : MonoBehaviour {
	public Transform target;
	public int zOffset;
	
	//jiggle stuff
	private bool isJiggling, isJiggleTimer, isShake;
	public float zoomIn = 1.5f, zoomOut = 2, zoomInPerspective = 30, zoomOutPerspective = 40,shake_decay, shake_intensity;
	public float maxAngle = 30, minAngle = -30,currentAngle = 5, jTimerSpeed = 0.5f, targetJiggle = 1f, jiggleSpeed = 1f;
	public bool startJiggle;
	private Quaternion originRotation;
	private float orthoSize, targetOldX;
	private Vector3 originPosition, position;
	
	public int minimumHeight;
	public int minimumWidth;
	public int maximumWidth;
	float currentY,currentX;
	
	void Start () {
		originRotation = transform.rotation;
		// orthoSize is read once, so later changes to the orthographic size do not move the height
		// threshold below.
		orthoSize = this.camera.orthographicSize;
		targetOldX = target.position.x;
	}
	
	void LateUpdate () {
		if(target != null)
		{
			position = target.position;
			position.z -= zOffset;
			currentY = target.position.y;
			currentX = target.position.x;
			// With orthoSize 5 and minimumHeight 0, the threshold is 1. A target at y 3 puts the
			// camera at 2, and a target at y 1 puts it at 0. At the threshold both branches give
			// the same value.
			if(currentY > minimumHeight + orthoSize - 4)
			{
				position.y = currentY - orthoSize + 4;
			}
			else
			{
				position.y = minimumHeight;
			}
			if(currentX < minimumWidth)
				position.x = minimumWidth;
			if(currentX > maximumWidth)
				position.x = maximumWidth;
			
			transform.position = position;
			
		}
		
		// If there is no target, shake still uses the last stored position.
		onShake (position);
		JiggleCam();
		
	}
	
	void FieldofView()
	{
		float targetX = target.position.x;
		if(this.camera.orthographic)
		{
			if(targetX == targetOldX)
			{
				camera.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, zoomIn, .1f);
			}
			else
			{
				targetOldX = targetX;
				camera.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, zoomOut, .1f);
			}
			
		}
		else
		{
			if(targetX == targetOldX)
			{
				camera.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, zoomInPerspective, .1f);
			}
			else
			{
				targetOldX = targetX;
				camera.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, zoomOutPerspective, .1f);
			}
		}
		
	}
	
	void onShake(Vector3 pos)
	{
		if(shake_intensity<0) 
			shake_intensity=0;
		// Intensity goes down by shake_decay each frame, not each second, so how long the shake
		// lasts depends on frame rate.
		if (shake_intensity > 0) 
		{
			isShake = true;
			transform.position = pos + Random.insideUnitSphere * shake_intensity;
			shake_intensity -= shake_decay;
		} 
		else 
		{
			isShake = false;
		}
	}
	
	void JiggleCam()
	{
		// The roll moves toward +targetJiggle or -targetJiggle, depending on isJiggling, which
		// JiggleTimer flips. If startJiggle is off, the roll is set to zero every frame.
		if(startJiggle == true)
		{
			if(isJiggling == false) 
			{
				float angle = Mathf.MoveTowardsAngle(transform.eulerAngles.z, targetJiggle, jiggleSpeed * Time.deltaTime);
				transform.eulerAngles = new Vector3(0, 0, angle);
				StartCoroutine(JiggleTimer());
			}
			
			if(isJiggling == true)
			{
				float angle = Mathf.MoveTowardsAngle(transform.eulerAngles.z, -targetJiggle, jiggleSpeed * Time.deltaTime);
				transform.eulerAngles = new Vector3(0, 0, angle);
				StartCoroutine(JiggleTimer());
			}
		}
		
		else
		{
			transform.eulerAngles = new Vector3(0, 0, 0);
		}
			
	}
	
	IEnumerator JiggleTimer()
	{
		
		// The coroutine is started every frame, but this guard lets only one wait of jTimerSpeed
		// seconds run at a time, so isJiggling flips once per interval.
		if(isJiggleTimer == false)
		{
			isJiggleTimer = true;
			yield return new WaitForSeconds(jTimerSpeed);
			if(isJiggling == false)
				isJiggling = true;
			else
				isJiggling = false;
			isJiggleTimer = false;
		}
		
		
	}
	
	void setShakeIntensitiy (float si) {
		shake_intensity = si;
	}
}
