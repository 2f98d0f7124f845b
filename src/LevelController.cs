/*
 * Has empty lifecycle and physics handlers; Update tests for a left mouse press but takes no
 * action on it.
 */
using UnityEngine;
using System;


[Serializable]
public class LevelController : MonoBehaviour {
	
	
	public LevelController () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
        if (Input.GetMouseButtonDown(0)) {	
        }
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
