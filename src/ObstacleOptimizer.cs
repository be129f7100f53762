/*
 * Keeps this object apart from other obstacles by pushing it 50 units along x for each other
 * collider tagged Obstacle within radius, checked every frame.
 */
using UnityEngine;

public class ObstacleOptimizer : MonoBehaviour
{
	public bool hit;

	public Collider[] cols;

	public float radius = 5f;

	LayerMask hitCheck = new LayerMask();

	void Start ()
	{
	}

	void Update ()
	{
		cols = Physics.OverlapSphere(transform.position, radius);

		foreach (Collider c in cols)
		{
			if (c.transform != transform)
			{
				if (c.tag == "Obstacle")
				{
					transform.position += new Vector3(50,0,0);
				}
			}
		}
	}
}
