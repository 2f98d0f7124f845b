/*
 * Drives one level: each frame it projects the mouse through the main camera to a point a fixed
 * distance along the ray, which handles read while dragged. After a handle is released,
 * CheckForWin compares every Line-tagged renderer's start colour with colourCheck. If all match,
 * it sets gameOver, which stops further drags, and tweens winObject to winPos. NextLevel raises
 * saved progress when the furthest unlocked level is finished.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Boo.Lang;


[Serializable]
public class Controller : MonoBehaviour {
    public Vector3 point;
    public Ray ray;
    public float offset;
    public float distance;
    public Color colourCheck;
    public bool gameOver;

    public GameObject winObject;
    public GameObject winPos;

    public int levelNumber;
    public Text title;
	
	
	public Controller () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
        // levelNumber is zero-based, so levelNumber 0 displays "LEVEL 1".
        title.text = "LEVEL " + (levelNumber + 1);
    }
	
	public virtual void Update () {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        point = ray.origin + ray.direction * distance;
    }
	
	public virtual void Restart () {
        Application.LoadLevel(Application.loadedLevel);
    }
	
	public virtual void Home () {
        Application.LoadLevel("LevelSelect");
    }
	
	public virtual void CheckForWin () {
        GameObject[] lines = GameObject.FindGameObjectsWithTag("Line");
        var greenCount = 0;
        foreach (var l in lines) {
            if (l.GetComponent<LineRenderer>().startColor == colourCheck) {
                greenCount++;
                print("GREEN");
            }
        }
        // With no Line-tagged objects both counts are zero, so the level counts as won.
        if (greenCount == lines.Length) {
            gameOver = true;
            GameWon();
        }
    }
	
	public virtual void GameWon () {
        iTween.MoveTo(winObject, iTween.Hash("position", winPos.transform.position, "time", 1.5f, "easetype", iTween.EaseType.easeOutBounce));
    }
	
	public virtual void NextLevel () {
        int progress = PlayerPrefs.GetInt("progress");
        print("PROGRESS IS " + progress);
        //If this is the highest level you've ever done, make progress one higher
        if (progress == levelNumber) {
            print("They're the same");
            progress++;
            PlayerPrefs.SetInt("progress", progress);
            PlayerPrefs.Save();
        }
        Application.LoadLevel("LevelSelect");
    }
	
	public virtual void OnTriggerEnter2D (Collider2D other) {
	}
	
	public virtual void OnCollisionEnter2D (Collision2D coll) {
	}
	
	public virtual void Main () {
	}
}
