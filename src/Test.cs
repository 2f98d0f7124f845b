/*
 * Each frame writes two fixed points into newPoints and assigns the array to the attached
 * EdgeCollider2D; newPoints must hold at least two entries.
 */
using UnityEngine;
using System;


[Serializable]
public class Test : MonoBehaviour {
    public Vector2[] newPoints;
	
	
	public Test () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
        newPoints[0] = new Vector2 (100, 100);
        newPoints[1] = new Vector2 (1000, 1000);
        
        GetComponent<EdgeCollider2D> ().points = newPoints;
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
