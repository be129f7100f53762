/*
 * Checks the particle system every half second. Once it and all its children have no live
 * particles, it either deactivates or destroys the GameObject.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour {
    public bool OnlyDeactivate;

    void OnEnable()
    {
        // The check restarts on every enable, because deactivating the object stops its
        // coroutines.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!particleSystem.IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                    GameObject.Destroy(gameObject);
                // Ends the loop so the dead effect is handled only once.
                break;
            }
        }
    }  
}
