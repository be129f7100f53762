/*
 * Counts down effectDuration seconds from each enable. When the timer runs out, it stops the
 * particle system and its children once, and also disables a CFX3_Demo_Translate on the same
 * object if there is one.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour 
{
	public float effectDuration = 2.5f;
	private float d;
	
	void OnEnable ()
	{
		d = effectDuration;
	}
	
	void Update ()
	{
		if (d > 0)
		{
			d -= Time.deltaTime;
			if (d <= 0)
			{
				particleSystem.Stop(true);
			
				//Optional (move-translate script of effect)
				CFX3_Demo_Translate script = gameObject.GetComponent<CFX3_Demo_Translate>();
				if(script != null)
				{
					script.enabled = false;
				}
			}
		}
	}
}
