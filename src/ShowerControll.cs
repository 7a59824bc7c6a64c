/*
 * Runs a two-tap swap puzzle in which the player drags the Red and Blue taps. Each tap must first
 * touch its spot and then cover the other tap's starting position to lock. A released tap snaps
 * every frame to a slot chosen by its count, and the two trigger classes cancel both drags when
 * the taps collide. Once both taps are locked, the Finish coroutine plays the win sequence once
 * and saves progress.
 */
using UnityEngine;
using System.Collections;
public class BlueTrigger:MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D coll)
	{
		// The controller is looked up by object name on every hit, so the scene needs a GameObject
		// named ShowerControll that carries that component.
		if (coll.gameObject.name == "Red") {
			GameObject.Find ("ShowerControll").GetComponent<ShowerControll> ().FollowsOff ();
		}
	}
}
public class RedTrigger:MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.name == "Blue") {
			GameObject.Find ("ShowerControll").GetComponent<ShowerControll> ().FollowsOff ();
		}
	}
}
public class ShowerControll : MonoBehaviour 
{
	GameObject Red;
	GameObject Blue;
	Vector2 RedOldPos;
	Vector2 BlueOldPos;

	GameObject RedSpot;
	GameObject BlueSpot;
	Vector2 RedSpotVector;
	Vector2 BlueSpotVector;
	/// <summary>
	/// follow1 and follow2 mean the Red and Blue taps track the pointer; FollowsOff clears both.
	/// </summary>
	bool follow1;
	bool follow2;
	/// <summary>
	/// Slots per tap: 1 is its own start, 2 is its spot, and 3 is the other tap's start, where the
	/// tap is locked.
	/// </summary>
	int redcount = 1;
	int bluecount = 1;
	bool canusered;
	bool canuseblue;
	GameObject Win;
	AudioClip Kran;
	AudioSource KranSource;
	bool finish;
	AudioClip ScreamClip;
	GameObject LosePanel;
	GameObject WinPanel;
	void  Start()
	{
		Time.timeScale = 1;
		LosePanel = GameObject.Find ("LosePanel");
		WinPanel = GameObject.Find ("WinPanel");
		LosePanel.SetActive (false);
		WinPanel.SetActive(false);
		KranSource = GameObject.Find ("KranSource").GetComponent<AudioSource> ();
		Kran = Resources.Load<AudioClip> ("Sounds/Shower/Kran");
		ScreamClip = Resources.Load<AudioClip> ("Sounds/Skream");
		Win = GameObject.Find ("Win");
		Win.SetActive (false);
		Red = GameObject.Find ("Red");
		Blue = GameObject.Find ("Blue");
		RedSpot = GameObject.Find ("RedSpot");
		BlueSpot = GameObject.Find ("BlueSpot");
		RedSpotVector = RedSpot.transform.position;
		BlueSpotVector = BlueSpot.transform.position;
		RedOldPos = Red.transform.position;
		BlueOldPos = Blue.transform.position;
	}

	void  Update()
	{
		Vector2 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		bool IRedHit = Red.GetComponent<SpriteRenderer>().bounds.Contains(point);
		// canusered blocks further drags once Red has reached slot 3.
		if (IRedHit && Time.timeScale == 1 && canusered == false) {
			if (Input.GetMouseButtonDown (0)) {
				KranSource.clip = Kran;
				KranSource.Play ();
				follow1 = true;
			}
			if (Input.GetMouseButtonUp (0)) {
				follow1 = false;
			}
		}
		if (follow1 == true) {
			Red.transform.position = new Vector2(point.x,point.y);
		}
		// Without a drag, Red is pinned to its slot every frame, so releasing it early snaps it
		// back; for example, count 1 returns it to RedOldPos.
		if (follow1 == false) {
			switch(redcount)
			{
			case 1:
				Red.transform.position = RedOldPos;
				break;
			case 2:
				Red.transform.position = RedSpotVector;
				break;
			case 3:
				Red.transform.position = BlueOldPos;
				break;
			}
		}

		if (Red.GetComponent<SpriteRenderer> ().bounds.Contains (RedSpotVector)) {
			redcount = 2;
		}
		// Reaching Blue's start counts only after the spot was touched (count 2); dragging
		// straight there does nothing.
		if (Red.GetComponent<SpriteRenderer> ().bounds.Contains (BlueOldPos) && redcount == 2) {
			follow1 = false;
			canusered = true;
			redcount = 3;
		}
		bool IBlueHit = Blue.GetComponent<SpriteRenderer>().bounds.Contains(point);
		if (IBlueHit && Time.timeScale == 1 && canuseblue == false) {
			if (Input.GetMouseButtonDown (0)) {
				KranSource.clip = Kran;
				KranSource.Play ();
				follow2 = true;
			}
			if (Input.GetMouseButtonUp (0)) {
				follow2 = false;
			}
		}
		if (follow2 == true) {
			Blue.transform.position = new Vector2(point.x,point.y);
		}
		if (follow2 == false) {
			switch(bluecount)
			{
			case 1:
				Blue.transform.position = BlueOldPos;
				break;
			case 2:
				Blue.transform.position = BlueSpotVector;
				break;
			case 3:
				Blue.transform.position = RedOldPos;
				break;
			}
		}

		if (Blue.GetComponent<SpriteRenderer> ().bounds.Contains (BlueSpotVector)) {
			bluecount = 2;
		}
		if (Blue.GetComponent<SpriteRenderer> ().bounds.Contains (RedOldPos) && bluecount == 2) {
			follow2 = false;
			canuseblue = true;
			bluecount = 3;
		}
		// finish guards the coroutine so it starts once, even though both flags stay true on later
		// frames.
		if (canusered == true && canuseblue == true && finish == false) {
			finish = true;
			StartCoroutine ("Finish");
		}
	}
	public void FollowsOff()
	{
		follow1 = false;
		follow2 = false;
	}

	IEnumerator Finish()
	{
		Debug.Log ("Finish");
		yield return new WaitForSeconds (1);
		Win.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		KranSource.clip = ScreamClip;
		KranSource.Play ();
		yield return new WaitForSeconds (3);
		// The saved level is only raised to 4, never lowered.
		if (PlayerPrefs.GetInt ("Levels") > 4) {

		} else {
			PlayerPrefs.SetInt ("Levels", 4);
		}
		WinPanel.SetActive (true);

	}
}
