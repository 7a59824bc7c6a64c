/*
 * Runs a wire-cutting puzzle in which red, blue and green must be tapped in that order, tracked by
 * Count going 1, 2, 3. A correct tap plays the pliers sound and animation, and half a second later
 * a callback shows that wire's hole and advances Count. A tap on any other wire plays a laugh,
 * starts the troll face and calls Lose after 1.5 seconds. Each frame the hint sprite for the
 * current step is shown, and its artwork is chosen from a sprite sheet by the stored Language
 * preference. Cutting green starts Win, which mutes the timer, records progress and pauses with
 * the win panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BombControll : MonoBehaviour
{
    Animator PliersBlue;
    Animator PliersGreen;
    Animator PliersRed;
    GameObject Red;
    GameObject Blue;
    GameObject Green;
    GameObject RedString;
    GameObject GreenString;
    GameObject BlueString;
    GameObject RedHole;
    GameObject BlueHole;
    GameObject GreenHole;

    /// <summary>
    /// Any Inspector values in these public fields are replaced in Start by sprites taken from
    /// Atlas.
    /// </summary>
    public Sprite RedRus;
    public Sprite BlueRus;
    public Sprite GreenRus;
    public Sprite RedEng;
    public Sprite BlueEng;
    public Sprite GreenEng;
    /// <summary>
    /// Sprites loaded from Bomb/Bomb. Start reads indices up to 7, so the sheet must hold at least
    /// eight sprites or indexing throws.
    /// </summary>
    Sprite[] Atlas;

    Animator TrollFace;
    AudioSource PliersAudio;
    AudioClip Pliers;
    AudioClip Laugh;
    GameObject LosePanel;
    GameObject WinPanel;

    /// <summary>
    /// The current step: 1 expects red, 2 blue and 3 green. Each hole callback increments it. After
    /// green it reaches 4, which no case of the switch below handles, so the hint sprites stay as
    /// they were.
    /// </summary>
    int Count = 1;
    bool finishrdy;
    AudioSource Timer;

    // Use this for initialization
    void Start()
    {

        Timer = GameObject.Find("Timer").GetComponent<AudioSource>();
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);
        PliersAudio = GameObject.Find("Pliers").GetComponent<AudioSource>();
        Pliers = Resources.Load<AudioClip>("Sounds/Bomb/Pliers");
        Laugh = Resources.Load<AudioClip>("Sounds/Laugh");

        PliersBlue = GameObject.Find("PliersBlue").GetComponent<Animator>();
        PliersGreen = GameObject.Find("PliersGreen").GetComponent<Animator>();
        PliersRed = GameObject.Find("PliersRed").GetComponent<Animator>();

        Red = GameObject.Find("Red");
        Blue = GameObject.Find("Blue");
        Green = GameObject.Find("Green");

        RedString = GameObject.Find("RedString");
        GreenString = GameObject.Find("GreenString");
        BlueString = GameObject.Find("BlueString");

        RedHole = GameObject.Find("RedHole");
        GreenHole = GameObject.Find("GreenHole");
        BlueHole = GameObject.Find("BlueHole");

        // Hidden only after being found, since Find cannot see inactive objects.
        RedHole.SetActive(false);
        BlueHole.SetActive(false);
        GreenHole.SetActive(false);

        Atlas = Resources.LoadAll<Sprite>("Bomb/Bomb");
        RedRus = Atlas[3];
        GreenRus = Atlas[7];
        BlueRus = Atlas[5];
        RedEng = Atlas[2];
        GreenEng = Atlas[6];
        BlueEng = Atlas[4];
        // A Language of 1 applies the sprites held in the *Eng fields and 2 those in the *Rus
        // fields; any other value leaves each string renderer's existing sprite.
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            RedString.GetComponent<SpriteRenderer>().sprite = RedEng;
            GreenString.GetComponent<SpriteRenderer>().sprite = GreenEng;
            BlueString.GetComponent<SpriteRenderer>().sprite = BlueEng;
        }
        if (PlayerPrefs.GetInt("Language") == 2)
        {
            RedString.GetComponent<SpriteRenderer>().sprite = RedRus;
            GreenString.GetComponent<SpriteRenderer>().sprite = GreenRus;
            BlueString.GetComponent<SpriteRenderer>().sprite = BlueRus;
        }

        TrollFace = GameObject.Find("Trollface").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 MousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool Touch = Red.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch && Time.timeScale == 1)
        {
            // IsInvoking blocks a second tap during the 0.5 s before OnRedHole runs, while Count
            // is still 1; without it, Count would be incremented twice and skip the blue step.
            if (Input.GetMouseButtonDown(0) && Count == 1 && !IsInvoking("OnRedHole"))
            {

                PliersAudio.clip = Pliers;
                PliersAudio.Play();

                PliersRed.SetBool("play", true);
                Invoke("OffAllAnim", 0.5f);
                Invoke("OnRedHole", 0.5f);
            }
            // Checked separately from the correct-tap branch, so a tap fails whenever Count
            // differs from this wire's step, including a tap on a wire already cut.
            if (Input.GetMouseButtonDown(0) && Count != 1)
            {
                PliersAudio.clip = Laugh;
                PliersAudio.Play();
                Debug.Log("Lose");
                TrollFace.SetBool("play", true);
                // The 1.5 s delay lets the laugh and troll face play while time still runs; Invoke
                // counts scaled time.
                Invoke("Lose", 1.5f);
            }
        }

        bool Touch2 = Blue.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch2 && Time.timeScale == 1)
        {
            if (Input.GetMouseButtonDown(0) && Count == 2 && !IsInvoking("OnBlueHole"))
            {
                PliersAudio.clip = Pliers;
                PliersAudio.Play();

                PliersBlue.SetBool("play", true);
                Invoke("OffAllAnim", 0.5f);
                Invoke("OnBlueHole", 0.5f);
            }
            if (Input.GetMouseButtonDown(0) && Count != 2)
            {
                PliersAudio.clip = Laugh;
                PliersAudio.Play();
                Debug.Log("Lose");
                TrollFace.SetBool("play", true);
                Invoke("Lose", 1.5f);
            }
        }

        bool Touch3 = Green.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch3 && Time.timeScale == 1)
        {
            if (Input.GetMouseButtonDown(0) && Count == 3 && !IsInvoking("OnGreenHole"))
            {
                PliersAudio.clip = Pliers;
                PliersAudio.Play();

                PliersGreen.SetBool("play", true);
                Invoke("OffAllAnim", 0.5f);
                Invoke("OnGreenHole", 0.5f);
                // Win starts at the cut rather than after OnGreenHole. Its 1 s wait outlasts the
                // 0.5 s hole delay, so the green hole appears before time pauses.
                StartCoroutine("Win");

            }
            if (Input.GetMouseButtonDown(0) && Count != 3)
            {
                PliersAudio.clip = Laugh;
                PliersAudio.Play();
                Debug.Log("Lose");
                TrollFace.SetBool("play", true);
                Invoke("Lose", 1.5f);
            }
        }


        // Only the hint for the current step stays active; for example, Count 2 leaves just
        // BlueString visible.
        switch (Count)
        {
            case 1:
                BlueString.SetActive(false);
                RedString.SetActive(true);
                GreenString.SetActive(false);
                break;
            case 2:
                BlueString.SetActive(true);
                RedString.SetActive(false);
                GreenString.SetActive(false);
                break;
            case 3:
                BlueString.SetActive(false);
                RedString.SetActive(false);
                GreenString.SetActive(true);
                break;
        }
    }

    IEnumerator Win()
    {
        Timer.mute = true;
        yield return new WaitForSeconds(1f);
        // Writes 3 only when the stored Levels is 3 or lower, so a higher saved value is kept
        // unchanged.
        if (PlayerPrefs.GetInt("Levels") > 3)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 3);
        }
        Time.timeScale = 0;
        WinPanel.SetActive(true);
    }

    /// <summary>
    /// Replays the laugh, mutes the ticking timer source and pauses time with the lose panel shown.
    /// </summary>
    void Lose()
    {
        PliersAudio.clip = Laugh;
        PliersAudio.Play();
        Timer.mute = true;
        Debug.Log("Last Lose");
        Time.timeScale = 0;
        LosePanel.SetActive(true);
    }
    void OnGreenHole()
    {
        GreenHole.SetActive(true);
        Count++;
    }

    void OnRedHole()
    {
        RedHole.SetActive(true);
        Count++;
    }

    void OnBlueHole()
    {
        BlueHole.SetActive(true);
        Count++;
    }

    /// <summary>
    /// Clears all three pliers flags at once, so whichever pliers played return to idle 0.5 s after
    /// the cut.
    /// </summary>
    void OffAllAnim()
    {
        PliersRed.SetBool("play", false);
        PliersBlue.SetBool("play", false);
        PliersGreen.SetBool("play", false);
    }
}
