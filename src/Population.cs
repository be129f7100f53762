using UnityEngine;
using System.Collections;

public class Population : MonoBehaviour {
	
	int dir;
	float waitTimeMin = 1;
	float waitTimeMax = 3;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(DirChangeTimer());
	}
	
	// Update is called once per frame
	void Update () {
	
		if(PauseGame.isPause) return;
		if(dir == 0){
			transform.rigidbody.AddForce(Vector3.up * 2);
		}
		if(dir == 1){
			transform.rigidbody.AddForce(Vector3.right * 2 + Vector3.up);
		}
		if(dir == 2){
			transform.rigidbody.AddForce(-Vector3.right * 2 + Vector3.up);
		}
		if(dir == 3){
			transform.rigidbody.AddForce(-Vector3.up * 2);
		}
	}
	
	/// <summary>
	/// Sent up from the fish that touched it: counts it on the GameController and removes it.
	/// </summary>
	void GetEaten(){
		GameObject.FindWithTag("GameController").SendMessage("OnEaten", SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Picks one of four drift directions (integer Random.Range excludes 4, so 0 to 3) and stops
	/// the body so the new force starts from rest. It then schedules itself again after 1 to 3
	/// seconds.
	/// </summary>
	IEnumerator DirChangeTimer(){
		dir = Random.Range(0,4);
		rigidbody.velocity = Vector3.zero;
		transform.rotation = new Quaternion(0,0, Random.Range(-45,45),100);
		yield return new WaitForSeconds(Random.Range(waitTimeMin, waitTimeMax));
		StartCoroutine(DirChangeTimer());
	}
}
