/*
 * Runs a timing minigame in which a character sprite walks back and forth. A click on the input
 * sprite succeeds only if that sprite is over the Stand2 point at that moment. Update moves the
 * character, recomputes the test flag each frame and handles the click, which hides Off and shows
 * On so that later clicks are ignored. A hit starts the Win coroutine, which mutes the chatter and
 * saves progress. A miss starts Lose, which plays a crash sound and shows the lose panel after
 * four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class OfficeControll : MonoBehaviour
{
    private GameObject Sheff;
    private Animator SheffAnim;

    private GameObject InputGO;
    int count;
    /// <summary>
    /// Walk direction: 1 moves right and 2 moves left. 0, the initial value, matches no case, so
    /// the character stays still until it is found beyond one of the turn points.
    /// </summary>
    int pos;
    private Animator Stand;
    private GameObject Off;
    private GameObject On;
    private GameObject Stand2;
    /// <summary>
    /// Public, but overwritten every Update from the overlap test, so a value set in the Inspector
    /// does not last.
    /// </summary>
    public bool test;

    private GameObject LoseGO;
    private Animator Papers;

    private AudioSource BlaBlaSource;
    private AudioSource OfficeSource;
    private AudioClip Ventilator;
    private AudioClip CrashWindow;

    private GameObject LosePanel;
    private GameObject WinPanel;

    void Start()
    {
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);

        BlaBlaSource = GameObject.Find("BlaBlaSource").GetComponent<AudioSource>();
        OfficeSource = GameObject.Find("OfficeSource").GetComponent<AudioSource>();

        Ventilator = Resources.Load<AudioClip>("Sounds/Office/Ventilator");
        CrashWindow = Resources.Load<AudioClip>("Sounds/Office/CrashWindow");

        Papers = GameObject.Find("Papers").GetComponent<Animator>();

        LoseGO = GameObject.Find("Lose");
        LoseGO.SetActive(false);

        Stand2 = GameObject.Find("Stand2"); 

        Sheff = GameObject.Find("Sheff");
        SheffAnim = GameObject.Find("Sheff").GetComponent<Animator>();

        Stand = GameObject.Find("Stand").GetComponent<Animator>();
        InputGO = GameObject.Find("InputGO");

        On = GameObject.Find("On");
        Off = GameObject.Find("Off");
        On.SetActive(false);
    }

   
    void Update()
    {
        Vector2 MyMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool InsideInput = InputGO.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        // The Off check makes the click one-shot, because both branches hide Off.
        if(InsideInput == true && Time.timeScale == 1 && Off.activeInHierarchy == true)
        {
            if(Input.GetMouseButtonDown(0) && test == true)
            {
                Papers.SetBool("play", true);
                OfficeSource.clip = Ventilator;
                OfficeSource.Play();
                Stand.SetBool("play", true);
                On.SetActive(true);
                Off.SetActive(false);
               
                StartCoroutine("Win");
            }
            else if(Input.GetMouseButtonDown(0) && test == false)
            {
                Stand.SetBool("play", true);
                On.SetActive(true);
                Off.SetActive(false);
                StartCoroutine("Lose");
            }
        }

        // Moves 1 world unit per second in the current direction.
        switch (pos)
        {
            case 1:
                Sheff.transform.Translate(Vector3.right * 1f * Time.deltaTime);
                break;
            case 2:
                Sheff.transform.Translate(Vector3.left * 1f * Time.deltaTime);
                break;

        }

        // Turns around past x = -1.87 or x = 1.8; between those points the direction is left as it
        // is.
        if(Sheff.transform.position.x < -1.87f)
        {
            pos = 1;
        }
        else if(Sheff.transform.position.x > 1.8f)
        {
            pos = 2;
        }

        // Computed after the click handling, so a click is judged with the previous frame's
        // overlap result.
        bool Inside = Sheff.GetComponent<SpriteRenderer>().bounds.Contains(Stand2.transform.position);
        if(Inside == true)
        {
            test = true;
        }
        else
        {
            test = false;
        }

    }

   IEnumerator Lose()
    {
        yield return new WaitForSeconds(1);
        LoseGO.SetActive(true);
        BlaBlaSource.mute = true;
        OfficeSource.clip = CrashWindow;
        OfficeSource.Play();
        yield return new WaitForSeconds(3);
        LosePanel.SetActive(true);
    }

    IEnumerator Win()
    {
        Debug.Log("Win");
        BlaBlaSource.mute = true;
        yield return new WaitForSeconds(1);
        // Keeps the larger of the saved level and 15.
        if (PlayerPrefs.GetInt("Levels") > 15)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 15);
        }
        WinPanel.SetActive(true);
    }
}
