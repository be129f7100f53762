using UnityEngine;

/// <summary>
/// Shows the target's x position, truncated to whole metres, as the run distance.
/// </summary>
public class Distance : MonoBehaviour {
	int dis;
	public Transform target;

	// Use this for initialization
	void Start () {
		dis = (int)target.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		dis = (int)target.position.x;
		guiText.text = dis.ToString() + " m";
	}
	
	public int getDistance()
	{
		return dis;
	}
	
	public void setDistance(int d)
	{
		dis = d;
	}
}
