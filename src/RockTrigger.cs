using UnityEngine;

public class RockTrigger : MonoBehaviour {

	public Rock rock;
	
	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	}
	
	/// <summary>
	/// Each time the player enters, the linked rock's countdown starts again through SetTime,
	/// unless the rock is already falling.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			rock.SendMessage("SetTime", SendMessageOptions.DontRequireReceiver);
			Debug.Log ("WHAT IS THIS");
		}
	}
}
