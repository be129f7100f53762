using UnityEngine;

/// <summary>
/// Outer trigger around the plant; the player entering it makes the parent plant open before the
/// bite trigger is reached.
/// </summary>
public class PlantCollider : MonoBehaviour {
	public AudioClip clipOuch;
	private PlayerControl pc;
	public Plant plant;
	
	
	// Use this for initialization
	void Start () {
	plant = transform.parent.GetComponent<Plant>();
	}
	
	// Update is called once per frame
	void Update () {

	}
	

	
	private void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			plant.OnOpen();
		}


	}
}
