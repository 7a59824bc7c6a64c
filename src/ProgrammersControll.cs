/*
 * Runs a level where clicking the Input sprite succeeds only while Prog2's animator is in its
 * Think state. Update cycles a timer that drives Prog2's think flag and mutes the computer sound.
 * A click then leads either to a delayed Lose or, through the rage flag, to the fear and play
 * animations and FinishLevel one second later. The hand coroutine plays in both cases.
 */
using UnityEngine;
using System.Collections;

public class ProgrammersControll : MonoBehaviour
{

	Animator Prog1;
	Animator Prog2;
	GameObject InputGO;
	Animator hand;
	bool rage;
	bool canuse;
	AudioSource CompSource;
	GameObject LosePanel;
	GameObject WinPanel;
	float Timer = 5;
	int current = 1;
	void Start()
	{
		Time.timeScale = 1;
		LosePanel = GameObject.Find ("LosePanel");
		WinPanel = GameObject.Find ("WinPanel");
		LosePanel.SetActive (false);
		WinPanel.SetActive(false);
		CompSource = GameObject.Find ("CompSource").GetComponent<AudioSource> ();
		hand = GameObject.Find ("hand").GetComponent<Animator> ();
		InputGO = GameObject.Find ("Input");
		Prog1 = GameObject.Find ("Prog1").GetComponent<Animator> ();
		Prog2 = GameObject.Find ("Prog2").GetComponent<Animator> ();
	}

	void Update()
	{
		// The timer counts down from 5 with the sound on. Below 0, Prog2 thinks and the sound
		// mutes. Below -3, it resets to 5, and the check below unmutes in that same frame, giving
		// about 5 s of working and 3 s of thinking.
		Timer -= Time.deltaTime;
		if (Timer < 0) {
			Prog2.SetBool ("think", true);
			CompSource.mute = true;
			if (Timer < -3) {
				Timer = 5;
			}
		}
		if (Timer > 0) {
			CompSource.mute = false;
			Prog2.SetBool ("think", false);
		}
		Vector2 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		bool Hit = InputGO.GetComponent<SpriteRenderer> ().bounds.Contains (point);
		if (Hit) {
			if (Time.timeScale == 1) {
				if (Input.GetMouseButtonDown (0)) {
					if (Prog2.GetCurrentAnimatorStateInfo (0).IsName ("Think") && canuse == false) {
						canuse = true;
						Debug.Log ("ok");
						StartCoroutine ("PlayAnimHand");
						rage = true;
					}
				}
				if (Input.GetMouseButtonDown (0)) {
					if (!Prog2.GetCurrentAnimatorStateInfo (0).IsName ("Think") && canuse == false) {
						canuse = true;
						StartCoroutine ("PlayAnimHand");
						Invoke ("Lose", 0.5f);
					}
				}
			}
		}
			// rage is consumed in the same frame it is set, so the win animations and FinishLevel
			// are scheduled only once.
			if (rage == true) {
				canuse = true;
				rage = false;
				Prog2.SetBool ("fear", true);
				Prog1.SetBool ("play", true);
				Invoke ("FinishLevel", 1);
			}
		if (Time.timeScale == 0) {
			CompSource.mute = true;
		}
	}
	void Lose()
	{
		Time.timeScale = 0;
		LosePanel.SetActive (true);
	}
	void FinishLevel()
	{
		if (PlayerPrefs.GetInt ("Levels") > 13) {

		} else {
			PlayerPrefs.SetInt ("Levels", 13);
		}
		Time.timeScale = 0;
		WinPanel.SetActive (true);

	}
	IEnumerator PlayAnimHand()
	{
		hand.SetBool ("play", true);
		yield return new WaitForSeconds (1);
		hand.SetBool ("play", false);
	}
}
