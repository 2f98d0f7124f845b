/*
 * Keeps a two-point LineRenderer joined between two endpoint objects, running in edit mode too so
 * the line follows them in the editor.
 */
using UnityEngine;
using System;


[ExecuteInEditMode]
[Serializable]
public class Line : MonoBehaviour {
    public GameObject pos1;
    public GameObject pos2;
	
	
	public Line () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
        // Both vertices are rewritten every frame: index 0 tracks pos1 and index 1 tracks pos2,
        // using local positions.
        GetComponent<LineRenderer> ().SetPosition(0, pos1.transform.localPosition);
        GetComponent<LineRenderer> ().SetPosition(1, pos2.transform.localPosition);
    }
	
	public virtual void OnGUI () {
	}
	
	public virtual void OnTriggerStay2D (Collider2D other) {
        if (other.tag == "Line") {	
        }
    }
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
