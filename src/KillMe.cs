/*
 * Destroys its own game object once waitTime seconds have passed after Start, using a coroutine
 * that waits and then calls Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;


[Serializable]
public class KillMe : MonoBehaviour {
    public float waitTime;
	
	
	public KillMe () {
	}
	
	public virtual void Start () {
        StartCoroutine(TimeToDie());
    }
	
	public virtual void Update () {
	}
	
	public virtual IEnumerator TimeToDie () {
        yield return new WaitForSeconds(waitTime);
        Destroy(gameObject);
    }
	
	public virtual void Main () {
	}
}
