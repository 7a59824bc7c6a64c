/*
 * Runs a photo-timing level where clicking the Nikon sprite takes one shot. The outcome depends on
 * whether something is inside this object's 2D trigger and on the Man animator's current state. A
 * good shot runs True, which flashes the light, shows the winning photo and saves progress. A bad
 * shot runs False, which shows the losing photo and the lose panel.
 */
using UnityEngine;
using System.Collections;

public class SkateParkControll : MonoBehaviour
{
	GameObject PhotoWin;
	GameObject PhotoLose;
	GameObject Nikon;
	GameObject Light;
	bool canuse;
	bool intrigger;
	Animator ManAnim;
	AudioSource CameraSource;
	AudioClip CameraClip;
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
		CameraSource = GameObject.Find ("CameraSource").GetComponent<AudioSource> ();
		CameraClip = Resources.Load<AudioClip> ("Sounds/SkatePark/Camera");
		ManAnim = GameObject.Find ("Man").GetComponent<Animator> ();
		PhotoWin = GameObject.Find ("PhotoWin");
		PhotoLose = GameObject.Find ("PhotoLose");
		PhotoWin.SetActive (false);
		PhotoLose.SetActive (false);
		Nikon = GameObject.Find ("Nikon");
		Light = GameObject.Find ("Light");
		Light.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector2 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		bool Hit = Nikon.GetComponent<SpriteRenderer> ().bounds.Contains (point);
		if (Hit && Time.timeScale == 1) {
			if (Input.GetMouseButtonDown (0)) {
				if (canuse == false) {
					// A win requires the trigger to be occupied while the animator is in its Man
					// state.
					if (intrigger == true) {
						if (ManAnim.GetCurrentAnimatorStateInfo (0).IsName ("Man")) {
							canuse = true;
							CameraSource.clip = CameraClip;
							CameraSource.Play ();
							StartCoroutine ("True");
							Debug.Log ("True");
						}
					}
					// && binds before ||, so a shot loses when nothing is in the trigger during
					// Man, or when the trigger is occupied during Lose. In any other animator
					// state the click is ignored and canuse stays false, so the player can try
					// again.
					if (intrigger == false && ManAnim.GetCurrentAnimatorStateInfo (0).IsName ("Man") || 
					    intrigger == true && ManAnim.GetCurrentAnimatorStateInfo (0).IsName ("Lose")) {
						canuse = true;
						CameraSource.clip = CameraClip;
						CameraSource.Play ();
						StartCoroutine ("False");
						Debug.Log ("False");
					}
				}
			}
		}

	}
	IEnumerator True()
	{
		Light.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		Light.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		PhotoWin.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		if (PlayerPrefs.GetInt ("Levels") > 8) {

		} else {
			PlayerPrefs.SetInt ("Levels", 8);
		}
		WinPanel.SetActive (true);

	}
	IEnumerator False()
	{
		Light.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		Light.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		PhotoLose.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		LosePanel.SetActive (true);
	}
	/// <summary>
	/// intrigger follows any collider staying in or leaving this object's trigger, without checking
	/// which one.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll)
	{
		intrigger = true;
	}
	void OnTriggerExit2D(Collider2D coll)
	{
		intrigger = false;
	}
}
