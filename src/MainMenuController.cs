/*
 * Main menu script whose Play method loads the level select scene; its other lifecycle and physics
 * handlers are empty.
 */
using UnityEngine;
using System;


[Serializable]
public class MainMenuController : MonoBehaviour {
	
	
	public MainMenuController () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	public virtual void Play () {
        Application.LoadLevel("LevelSelect");
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
