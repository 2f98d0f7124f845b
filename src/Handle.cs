/*
 * Makes a handle draggable. Pressing the mouse on it attaches it unless the Controller reports
 * gameOver. While attached, each frame it moves to the Controller's mouse point in x and y,
 * keeping its own z. Releasing it detaches it and asks the Controller to check for a win.
 */
using UnityEngine;
using System;


[Serializable]
public class Handle : MonoBehaviour {
    public bool attached;
	
	
	public Handle () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
        if (attached) {	
            Vector3 position = transform.position;
            position.x = GameObject.Find("Controller").GetComponent<Controller>().point.x;
            position.y = GameObject.Find("Controller").GetComponent<Controller>().point.y;
            transform.position = position;
        }
    }
	
	public virtual void OnMouseDown () {
        if (!GameObject.Find("Controller").GetComponent<Controller>().gameOver) {
            attached = true;
        }
    }
	
	public virtual void OnMouseUp () {
        attached = false;	
        GameObject.Find("Controller").GetComponent<Controller>().CheckForWin();
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
