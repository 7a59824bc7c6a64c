/*
 * Runs one tap-order puzzle level. Start caches scene objects by name and hides the panels, faces
 * and later H objects. Each frame, Update tests whether a fresh left click lands inside one of
 * five spot sprites or two trap sprites. A correct spot swaps the visible H object and raises
 * count after 0.3 s through AddCount. A wrong spot or a trap sets finish and schedules Lose after
 * 1 s, while the fifth correct spot schedules Win. Both outcomes set Time.timeScale to 0, which
 * stops all later click handling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ParkControll : MonoBehaviour
{
    /// <summary>
    /// Only one of H1 to H6 is active at a time: H1 at start, then each correct spot hides the
    /// current one and shows the next.
    /// </summary>
    private GameObject H1, H2, H3, H4, H5, H6;
    private GameObject Spot2, Spot3, Spot4, Spot5, Spot6;
    private GameObject Luk1, Luk2;
    private GameObject Luk1Face, Luk2Face;
    private GameObject HeroTrollFace, HeroThinkFace, HeroRageFace;
    /// <summary>
    /// Set by the first click that decides the level; every check in Update requires it false, so
    /// later clicks do nothing.
    /// </summary>
    private bool finish;
    private GameObject LosePanel, WinPanel;
    /// <summary>
    /// Holds which spot is next: count N expects Spot(N+1). Starting at 1 makes Spot2 the first
    /// correct tap.
    /// </summary>
    private int count = 1;

    // Use this for initialization
    private void Start()
    {
        // Time.timeScale is global and Win and Lose leave it at 0, so it must be restored or
        // Update would ignore every click.
        Time.timeScale = 1f;
        // GameObject.Find only returns active objects, so these must be active when the scene
        // loads; they are cached before being hidden so they can be shown again later.
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);
        HeroRageFace = GameObject.Find("HeroRageFace");
        HeroThinkFace = GameObject.Find("HeroThinkFace");
        HeroTrollFace = GameObject.Find("HeroTrollFace");
        HeroRageFace.SetActive(false);
        HeroTrollFace.SetActive(false);
        Luk1 = GameObject.Find("Luk1");
        Luk2 = GameObject.Find("Luk2");
        Luk1Face = GameObject.Find("Luk1Face");
        Luk2Face = GameObject.Find("Luk2Face");
        Luk1Face.SetActive(false);
        Luk2Face.SetActive(false);
        H1 = GameObject.Find("H1"); H2 = GameObject.Find("H2"); H3 = GameObject.Find("H3"); H4 = GameObject.Find("H4"); H5 = GameObject.Find("H5"); H6 = GameObject.Find("H6");
        H2.SetActive(false); H3.SetActive(false); H4.SetActive(false); H5.SetActive(false); H6.SetActive(false);
        Spot2 = GameObject.Find("Spot2"); Spot3 = GameObject.Find("Spot3"); Spot4 = GameObject.Find("Spot4");
        Spot5 = GameObject.Find("Spot5"); Spot6 = GameObject.Find("Spot6");
    }

    // Update is called once per frame
    private void Update()
    {
        // Assigning to Vector2 drops z, so the Bounds.Contains tests below run at z = 0.
        Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool overlaps2 = Spot2.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlaps2 && Time.timeScale == 1 && !finish)
        {

            // AddCount is delayed, so count is still 1 when the next if runs in this frame;
            // incrementing at once would make that check see 2 and lose on a correct tap.
            if (Input.GetMouseButtonDown(0) && count == 1 && !IsInvoking("AddCount"))
            {
                H1.SetActive(false);
                H2.SetActive(true);
                Debug.Log("ok");
                Invoke("AddCount", 0.3f);

            }
            // Fires on a click here while another spot is expected, for example tapping Spot2
            // again once count has reached 2.
            if (Input.GetMouseButtonDown(0) && count != 1)
            {
                finish = true;
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                Invoke("Lose", 1f);
            }
        }
        bool overlaps3 = Spot3.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlaps3 && Time.timeScale == 1 && !finish)
        {
            if (Input.GetMouseButtonDown(0) && count == 2 && !IsInvoking("AddCount"))
            {
                H2.SetActive(false);
                H3.SetActive(true);
                Debug.Log("ok");
                Invoke("AddCount", 0.3f);
            }
            if (Input.GetMouseButtonDown(0) && count != 2)
            {
                finish = true;
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                Invoke("Lose", 1f);
            }

        }
        bool overlaps4 = Spot4.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlaps4 && Time.timeScale == 1 && !finish)
        {

            if (Input.GetMouseButtonDown(0) && count == 3 && !IsInvoking("AddCount"))
            {
                H3.SetActive(false);
                H4.SetActive(true);
                Debug.Log("ok");
                Invoke("AddCount", 0.3f);
            }
            if (Input.GetMouseButtonDown(0) && count != 3)
            {
                finish = true;
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                Invoke("Lose", 1f);
            }

        }
        bool overlaps5 = Spot5.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlaps5 && Time.timeScale == 1 && !finish)
        {
            if (Input.GetMouseButtonDown(0) && count == 4 && !IsInvoking("AddCount"))
            {
                H4.SetActive(false);
                H5.SetActive(true);
                Debug.Log("ok");
                Invoke("AddCount", 0.3f);

            }
            if (Input.GetMouseButtonDown(0) && count != 4)
            {
                finish = true;
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                Invoke("Lose", 1f);
            }

        }
        bool overlaps6 = Spot6.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlaps6 && Time.timeScale == 1 && !finish)
        {

            // The final correct tap sets finish at once, so no other spot or trap can react before
            // Win runs.
            if (Input.GetMouseButtonDown(0) && count == 5)
            {
                finish = true;
                HeroTrollFace.SetActive(false);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(true);
                H5.SetActive(false);
                H6.SetActive(true);
                Debug.Log("Win");
                Invoke("AddCount", 0.3f);
                Invoke("Win", 1f);
            }
            if (Input.GetMouseButtonDown(0) && count != 5)
            {
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                finish = true;
                Invoke("Lose", 1f);

            }

        }

        // Traps lose on any click, whatever count is, and also show their matching face object.
        bool overlapsLuk1 = Luk1.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlapsLuk1 && Time.timeScale == 1 && !finish)
        {
            if (Input.GetMouseButtonDown(0))
            {
                finish = true;
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                Luk1Face.SetActive(true);
                Invoke("Lose", 1f);
            }
        }
        bool overlapsLuk2 = Luk2.GetComponent<SpriteRenderer>().bounds.Contains(touchPos);
        if (overlapsLuk2 && Time.timeScale == 1 && !finish)
        {
            if (Input.GetMouseButtonDown(0))
            {
                finish = true;
                HeroTrollFace.SetActive(true);
                HeroThinkFace.SetActive(false);
                HeroRageFace.SetActive(false);
                Luk2Face.SetActive(true);
                Invoke("Lose", 1f);
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks every Invoke("AddCount", ...) call
    /// silently.
    /// </summary>
    private void AddCount()
    {
        count++;
    }
    private void Win()
    {
        // With timeScale at 0, the timeScale == 1 guard in Update blocks further input.
        Time.timeScale = 0;
        WinPanel.SetActive(true);
        // Raises the saved value to at least 12 and never lowers it: a missing key reads as 0 and
        // becomes 12, a stored 5 becomes 12, and a stored 15 stays 15.
        if (PlayerPrefs.GetInt("Levels") > 12) { } else { PlayerPrefs.SetInt("Levels", 12); }
        Debug.Log("win");
    }


    private void Lose()
    {
        // Same pause as Win, so the lose panel stays up and Update stops reacting.
        Time.timeScale = 0;
        LosePanel.SetActive(true);
        Debug.Log("lose");
    }

}
