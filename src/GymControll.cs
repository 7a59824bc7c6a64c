/*
 * Runs a dumbbell scene in which either weight can be dragged with the pointer and snaps back to
 * its start when released or when the pointer leaves it. The current field is the phase. Phase 1
 * runs the countdown; phase 2 lasts five seconds after Timer falls below 0.5; phase 3 begins once
 * both weights are dropped. Dropping a weight on its trigger in phase 2 hides it, but doing so in
 * phase 1 pauses with the lose panel. Phase 3 shows the falling man, and after four seconds it
 * records progress and pauses with the win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GymControll : MonoBehaviour
{
    GameObject GRight;
    GameObject GLeft;
    bool follow1;
    bool follow2;
    /// <summary>
    /// Start positions captured in Start; a weight that is not being dragged is written back to its
    /// start every frame.
    /// </summary>
    Vector2 GRightVector;
    Vector2 GLeftVector;
    GameObject Man;
    GameObject ManFall;
    GameObject ManDrink;
    /// <summary>
    /// 3 means both weights are down and the falling man shows.
    /// </summary>
    int current = 1; // 1 countdown 2 drink
    public float Timer = 5;
    GameObject LTrigger;
    GameObject RTrigger;
    bool LTriggerRdy;
    bool RTriggerRdy;
    bool timerbool;
    AudioSource GymSource;
    AudioClip Tap;
    AudioClip Damn;
    GameObject LosePanel;
    GameObject WinPanel;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);
        GymSource = GameObject.Find("GymSource").GetComponent<AudioSource>();
        Tap = Resources.Load<AudioClip>("Sounds/Gym/Tap");
        Damn = Resources.Load<AudioClip>("Sounds/Gym/Damn");

        GRight = GameObject.Find("GRight");
        GLeft = GameObject.Find("GLeft");
        GRightVector = GRight.transform.position;
        GLeftVector = GLeft.transform.position;

        Man = GameObject.Find("Man");
        ManFall = GameObject.Find("ManFall");
        ManDrink = GameObject.Find("ManDrink");

        Man.SetActive(false);
        ManFall.SetActive(false);
        ManDrink.SetActive(false);

        LTrigger = GameObject.Find("LTrigger");
        RTrigger = GameObject.Find("RTrigger");
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 MousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool Touch = GRight.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        // The pointer must be inside the weight's sprite bounds each frame, so a drag that outruns
        // the sprite lets it drop back to its start.
        if (Touch && Time.timeScale == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                GymSource.clip = Tap;
                GymSource.Play();
                follow1 = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                follow1 = false;
            }
        }
        else
        {
            follow1 = false;
        }
        if (follow1)
        {
            GRight.transform.position = new Vector2(MousePoint.x, MousePoint.y);
        }
        if (!follow1)
        {
            GRight.transform.position = GRightVector;
        }

        bool Touch1 = GLeft.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch1 && Time.timeScale == 1)
        {
            if (Input.GetMouseButtonDown(0))
            {
                GymSource.clip = Tap;
                GymSource.Play();
                follow2 = true;
            }
            if (Input.GetMouseButtonUp(0))
            {
                follow2 = false;
            }
        }
        else
        {
            follow2 = false;
        }
        if (follow2)
        {
            GLeft.transform.position = new Vector2(MousePoint.x, MousePoint.y);
        }
        if (!follow2)
        {
            GLeft.transform.position = GLeftVector;
        }

        //Triggers
        if (GRight.GetComponent<SpriteRenderer>().bounds.Contains(RTrigger.transform.position))
        {
            // The trigger point is tested against the weight's bounds; in phase 2 a hit hides the
            // weight and marks that side done.
            if (current == 2)
            {
                GymSource.clip = Damn;
                GymSource.Play();
                GRight.SetActive(false);
                RTriggerRdy = true;
            }
            // Phase 1 covers the whole countdown, so reaching a trigger before the drinking starts
            // loses at once.
            if (current == 1)
            {
                Time.timeScale = 0;
                LosePanel.SetActive(true);
                Debug.Log("Lose");
            }
        }


        if (GLeft.GetComponent<SpriteRenderer>().bounds.Contains(LTrigger.transform.position))
        {
            if (current == 2)
            {
                GymSource.clip = Damn;
                GymSource.Play();
                GLeft.SetActive(false);
                LTriggerRdy = true;
            }
            if (current == 1)
            {
                Time.timeScale = 0;
                LosePanel.SetActive(true);
                Debug.Log("Lose");
            }
        }

        if (!GLeft.activeInHierarchy && !GRight.activeInHierarchy)
        {
            current = 3;
        }

        // Both flags mean both weights were dropped during phase 2; timerbool then stops the
        // countdown for good.
        if (RTriggerRdy && LTriggerRdy)
        {
            timerbool = true;
            current = 3;
        }

        if (!timerbool)
        {
            Timer -= Time.deltaTime;
        }

        // Fires on the frame Timer drops below 0.5 in phase 1. DelayGym sets phase 2 before its
        // first yield, so the check fails on the next frame and only one coroutine starts.
        if (Timer < 0.5f && current == 1)
        {
            StartCoroutine("DelayGym");
        }

        switch (current)
        {
            case 1:
                Man.SetActive(true);
                ManFall.SetActive(false);
                ManDrink.SetActive(false);
                break;
            case 2:
                Man.SetActive(false);
                ManFall.SetActive(false);
                ManDrink.SetActive(true);
                break;
            case 3:
                Man.SetActive(false);
                ManFall.SetActive(true);
                ManDrink.SetActive(false);
                if (Time.timeScale == 1)
                {
                    StartCoroutine("Finish");
                }
                break;
        }
    }

    IEnumerator Finish()
    {
        yield return new WaitForSeconds(4f);
        // Raises the stored Levels to 10 only when it is 10 or lower.
        if (PlayerPrefs.GetInt("Levels") > 10)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 10);
        }
        Time.timeScale = 0;
        WinPanel.SetActive(true);
    }

    /// <summary>
    /// After five seconds of drinking, returns to phase 1 and restarts Timer at 5, so each cycle is
    /// 4.5 s of countdown followed by 5 s of drinking.
    /// </summary>
    IEnumerator DelayGym()
    {
        current = 2;
        yield return new WaitForSeconds(5f);
        current = 1;
        Timer = 5;
    }
}
