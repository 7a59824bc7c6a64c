/*
 * Runs a five-second scene whose outcome depends on whether the button is tapped before the
 * countdown ends. A tap with time left silences the beeping, plays the vacuum sound, opens the
 * door, starts the camera animation a second later and marks the player as dying. When Timer
 * reaches zero, the win panel shows and progress is recorded if there was no tap; otherwise the
 * lose panel shows.
 */
using UnityEngine;

public class CosmosControll : MonoBehaviour
{
    Animator door;
    GameObject Button;
    Animator CameraAnim;

    bool die;
    AudioSource CosmosSource;
    AudioClip Vakum;
    AudioSource PipSource;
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
        PipSource = GameObject.Find("PipSource").GetComponent<AudioSource>();
        CosmosSource = GameObject.Find("CosmosSource").GetComponent<AudioSource>();
        Vakum = Resources.Load<AudioClip>("Sounds/Cosmos/Vakum");



        door = GameObject.Find("door").GetComponent<Animator>();
        Button = GameObject.Find("Button");
        CameraAnim = GameObject.Find("Main Camera").GetComponent<Animator>();
    }

    /// <summary>
    /// Counts down in scaled time. This script never pauses time, so Update keeps running after
    /// zero and reactivates the chosen panel every frame.
    /// </summary>
    float Timer = 5;
    // Update is called once per frame
    void Update()
    {
        Timer -= Time.deltaTime;
        // Levels is raised to 14 only when the stored value is 14 or lower.
        if (Timer <= 0 && !die)
        {
            if (PlayerPrefs.GetInt("Levels") > 14)
            {

            }
            else
            {
                PlayerPrefs.SetInt("Levels", 14);
            }
            WinPanel.SetActive(true);
        }
        if (Timer <= 0 && die)
        {
            LosePanel.SetActive(true);
        }
        if (Time.timeScale == 0)
        {
            PipSource.mute = true;
        }
        Vector2 MousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool Touch = Button.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && Timer > 0)
        {
            PipSource.mute = true;
            CosmosSource.clip = Vakum;
            CosmosSource.Play();
            door.SetBool("play", true);
            Invoke("CameraAnimOn", 1f);
            die = true;

        }
    }

    void CameraAnimOn()
    {
        CameraAnim.SetBool("play", true);
    }
}
