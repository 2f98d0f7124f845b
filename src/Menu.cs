/*
 * Creates default save values on first run and shows the stored best score. It starts the main
 * scene in one of three modes, stored as 0, 1 or 2 under the mode key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Boo.Lang;


[Serializable]
public class Menu : MonoBehaviour {
    public GameObject bestUI;

    public Int32 best;
	
	
	public Menu () {
	}
	
	public virtual void Awake () {
	}
	
	public virtual void Start () {
        // The previoussave key records that defaults were written, so saved best and mode values
        // are not reset on later launches.
        if (!PlayerPrefs.HasKey("previoussave")) {
            print("No save found - creating defaults");
            PlayerPrefs.SetInt("best", 0);
            PlayerPrefs.SetInt("mode", 0);
            PlayerPrefs.SetString("previoussave", "Save Exists");
            PlayerPrefs.Save();
        }		
        best = PlayerPrefs.GetInt("best");
        bestUI.GetComponent<Text>().text = "BEST: " + best;
    }
	
	public virtual void Update () {
	}
	
	public virtual void Mode1 () {
        PlayerPrefs.SetInt("mode", 0);
        PlayerPrefs.Save();
        Application.LoadLevel("MainScene");
    }
	
	public virtual void Mode2 () {
        PlayerPrefs.SetInt("mode", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("MainScene");
    }
	
	public virtual void Mode3 () {
        PlayerPrefs.SetInt("mode", 2);
        PlayerPrefs.Save();
        Application.LoadLevel("MainScene");
    }
	
	public virtual void Main () {
	}
}
