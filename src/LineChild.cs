/*
 * Binds this object to the nearest Handle-tagged object at Start, then copies that handle's x and
 * y onto itself every frame, keeping its own z.
 */
using UnityEngine;
using System;


[Serializable]
public class LineChild : MonoBehaviour {
    public GameObject myHandle;
    public Vector3 myPos;
	
	
	public LineChild () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
        FindClosest();
    }
	
	public virtual void Update () {
        Vector3 position = transform.position;
        position.x = myHandle.transform.position.x;
        position.y = myHandle.transform.position.y;
        transform.position = position;
    }
	
	public virtual void FindClosest () {
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Handle");
        GameObject closest = null;
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (var go in gos) {
            var diff = go.transform.position - position;
            // Squared distances order candidates the same as true distances without a square root;
            // a handle offset by (3,4) scores 25.
            var curDistance = diff.sqrMagnitude;
            if (curDistance < distance) {
                closest = go;
                distance = curDistance;
            }
        }
        // If no objects are tagged Handle, closest stays null and is stored as is.
        myHandle = closest;
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
