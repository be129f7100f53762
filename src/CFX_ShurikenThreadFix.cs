using UnityEngine;
using System.Collections;

//This script attempts to sync up Shuriken particle systems so that complex, looping effects don't appear to restart while looping
//Simply place this script on the root of a Shuriken particle prefab
public class CFX_ShurikenThreadFix : MonoBehaviour
{
	ParticleSystem[] systems;

	void OnEnable()
	{		
		systems = this.GetComponentsInChildren<ParticleSystem>();
	
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = false;
		}
		
		// Emission stays off for one frame, so every child system restarts together on the next
		// frame instead of mid-loop.
		StartCoroutine("WaitFrame");
	}
	
	IEnumerator WaitFrame()
	{
		// Waits exactly one frame before re-enabling.
		yield return null;
		
		foreach (ParticleSystem ps in systems) {
			ps.enableEmission = true;
			ps.Play(true);
		}
	}
}
