/*
 * Runs a one-tap choice level. Each frame, the pointer is tested against the LSD and Candy
 * sprites. The first click on either sprite locks further input, moves the girl to the origin and
 * schedules Lose or Win one second later. Both outcomes freeze time and show their panel, and
 * clicks are read only while time runs at normal speed.
 */
using UnityEngine;

public class MedicalControll : MonoBehaviour 
{
	GameObject LSD;
	GameObject Candy;
	GameObject LSDColor;
	Animator Girl;
	bool canuse;
	AudioSource Tap;
	AudioClip TapClip;
	GameObject LosePanel;
	GameObject WinPanel;
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		LosePanel = GameObject.Find ("LosePanel");
		WinPanel = GameObject.Find ("WinPanel");
		LosePanel.SetActive (false);
		WinPanel.SetActive(false);
		Tap = GameObject.Find ("Tap").GetComponent<AudioSource> ();
		TapClip = Resources.Load<AudioClip> ("Sounds/Gym/Tap");
		LSD = GameObject.Find ("LSD");
		Candy = GameObject.Find ("Candy");
		LSDColor = GameObject.Find ("LSDColor");
		LSDColor.SetActive (false);
		Girl = GameObject.Find ("Girl").GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector2 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		bool Hit = LSD.GetComponent<SpriteRenderer> ().bounds.Contains (point);
		if (Hit && Time.timeScale == 1) {
			if (Input.GetMouseButtonDown(0)) {
				// canuse makes the level accept a single answer. A click that lands on both
				// sprites in one frame still schedules only the LSD outcome, because the Candy
				// branch sees canuse already set.
				if(canuse == false)
				{
					Tap.clip = TapClip;
					Tap.Play ();
					canuse = true;
					Girl.transform.position = new Vector2(0,0);
					LSDColor.SetActive(true);
					Girl.SetBool("sad", true);
					Invoke ("Lose",1);
				}
			}

		}
		bool First = Candy.GetComponent<SpriteRenderer> ().bounds.Contains (point);
		if (First && Time.timeScale == 1) {
			if (Input.GetMouseButtonDown(0)) {
				if(canuse == false)
				{
					Tap.clip = TapClip;
					Tap.Play ();
					canuse = true;
					Girl.transform.position = new Vector2(0,0);
					Girl.SetBool("ok", true);
					Invoke ("Win",1);
				}
			}
			
		}
	}
	void Win()
	{
		// Stored progress only rises. A saved 5 stays 5, while a saved 1, or a missing key (read
		// as 0), becomes 2.
		if (PlayerPrefs.GetInt ("Levels") > 2) {
			
		} else {
			PlayerPrefs.SetInt ("Levels", 2);
		}
		Time.timeScale = 0;
		WinPanel.SetActive (true);
	}
	void Lose()
	{
		Time.timeScale = 0;
		LosePanel.SetActive (true);
	}
}
