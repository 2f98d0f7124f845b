/*
 * Sets up level select. Awake writes a default save if none exists, reads saved progress and
 * activates only the buttons up to it. PlayLevel loads the scene named "Level" plus the number.
 */
using UnityEngine;
using System;
using Boo.Lang;


[Serializable]
public class LevelSelectController : MonoBehaviour {
    public Int32 progress;
    public GameObject[] levelButton;
	
	
	public LevelSelectController () {
	}
	
	public virtual void Awake () {
        if (!PlayerPrefs.HasKey("previoussave")) {
            print("No save found - creating defaults");
            PlayerPrefs.SetInt("progress", 0);
            PlayerPrefs.SetString("previoussave", "Save Exists");
            PlayerPrefs.Save();
        }		
        progress = PlayerPrefs.GetInt("progress");
        for (var i = 0; i < levelButton.Length; i++) {
            // Buttons are indexed from zero, so progress 2 shows buttons 0, 1 and 2 and hides the
            // rest.
            levelButton[i].SetActive(i <= progress);
        }
    }
	
	public virtual void Update () {
        if (Input.GetMouseButtonDown(0)) {	
        }
    }
	
	public virtual void PlayLevel (Int32 levelNumber) {
        Application.LoadLevel("Level" + levelNumber);
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
