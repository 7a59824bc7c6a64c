/*
 * Decides the outcome of a tap on this object from canuse, which tracks whether a trigger collider
 * overlaps it. A tap with no overlap kills the fly, swaps FlyTroll for FlySad and wins after half
 * a second. A tap during an overlap plays the crash sound, shows the broken screen, moves the hand
 * and loses after half a second. The mosquito sound is muted whenever time is paused.
 */
using UnityEngine;

public class FlyControll : MonoBehaviour
{
    // Use this for initialization
    Animator FlyTrollAnim;
    GameObject FlyTroll;
    GameObject FlySad;
    /// <summary>
    /// Public, so its starting value comes from the Inspector; otherwise it is false until an
    /// overlap ends.
    /// </summary>
    public bool canuse;
    GameObject Broken;
    GameObject Hand;
    AudioClip Crash;
    AudioClip MosquitoKill;
    AudioSource FlySource;
    GameObject LosePanel;
    GameObject WinPanel;
    AudioSource Mosquito;
    void Start()
    {
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);
        Mosquito = GameObject.Find("Mosquito").GetComponent<AudioSource>();
        FlySource = GameObject.Find("FlySource").GetComponent<AudioSource>();
        Crash = Resources.Load<AudioClip>("Sounds/Fly/CrashMonitor");
        MosquitoKill = Resources.Load<AudioClip>("Sounds/Fly/MosquitoKill");
        Hand = GameObject.Find("Hand");
        Broken = GameObject.Find("Broken");
        Broken.SetActive(false);
        FlyTrollAnim = GameObject.Find("FlyGO").GetComponent<Animator>();
        FlyTroll = GameObject.Find("FlyTroll");
        FlySad = GameObject.Find("FlySad");
        FlySad.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Time.timeScale == 0)
        {
            Mosquito.mute = true;
        }
        else
        {
            Mosquito.mute = false;
        }
    }

    void OnMouseDown()
    {
        if (canuse)
        {
            
                Debug.Log("Win");
                FlySource.clip = MosquitoKill;
                FlySource.Play();
                FlyTroll.SetActive(false);
                FlySad.SetActive(true);
                Invoke("RlyWin", 0.5f);
           
        }

        if (!canuse)
        {
            FlySource.clip = Crash;
            FlySource.Play();
            Broken.SetActive(true);
            Hand.transform.position = new Vector2(-1.37f, -1.66f);
            Debug.Log("Lose");
            Invoke("RlyLose", 0.5f);
        }
    }

    /// <summary>
    /// Stay is reported on every physics step of an overlap, so canuse stays false for the whole
    /// contact.
    /// </summary>
    void OnTriggerStay2D(Collider2D coll)
    {
        canuse = false;
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        canuse = true;
    }

    void RlyLose()
    {
        Time.timeScale = 0;
        LosePanel.SetActive(true);
        Debug.Log("RlyLose");
    }

    void RlyWin()
    {
        // Raises the stored Levels to 7 only when it is 7 or lower.
        if (PlayerPrefs.GetInt("Levels") > 7)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 7);
        }
        Time.timeScale = 0;
        WinPanel.SetActive(true);
    }
}
