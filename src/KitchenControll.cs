/*
 * Runs a pick-three-items minigame. Each of six sprites can be clicked once, which hides it, plays
 * a tap sound and records a digit: 1 for Pizza, Egg and Poison, 2 for Meat, Juice and Chease.
 * Start finds the scene objects and hides some of them. Update handles the clicks and, once three
 * picks are made, swaps the face and schedules Win or Lose one second later. Win and Lose pause
 * the game by setting the time scale to zero, which also stops Update from accepting clicks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class KitchenControll : MonoBehaviour
{
    private GameObject Pizza;
    private GameObject Egg;
    private GameObject Poison;

    /// <summary>
    /// Set once the matching item has been picked; together with hiding the item, it keeps a second
    /// click from counting that item again.
    /// </summary>
    bool canusepizza;
    bool canuseegg;
    bool canusepoison;
    private GameObject Meat;
    private GameObject Juice;
    private GameObject Chease;

    bool canusemeat;
    bool canusejuice;
    bool canusechease;

    private GameObject FaceThink;
    private GameObject FaceHappy;
    private GameObject FaceSad;
    /// <summary>
    /// Number of items picked so far; the result is decided when it reaches 3.
    /// </summary>
    private int count;
    /// <summary>
    /// Digits of the picks in click order. It starts null, and null + "1" gives "1" in C#, so the
    /// first pick needs no setup.
    /// </summary>
    string check;

    private AudioSource Tap;
    private AudioClip TapClip;
    private GameObject LosePanel;
    private GameObject WinPanel;
    void Start()
    {
        // Resets the time scale because Win and Lose leave it at zero, and every click test below
        // requires it to be exactly 1.
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        // Hidden only after being found: GameObject.Find returns active objects only, so finding
        // must come before SetActive(false).
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);
        Tap = GameObject.Find("Tap").GetComponent<AudioSource>();
        TapClip = Resources.Load<AudioClip>("Sounds/Gym/Tap");
        Pizza = GameObject.Find("Pizza");
        Egg = GameObject.Find("Egg");
        Poison = GameObject.Find("Poison");

        Meat = GameObject.Find("Meat");
        Juice = GameObject.Find("Juice");
        Chease = GameObject.Find("Chease");

        FaceHappy = GameObject.Find("FaceHappy");
        FaceSad = GameObject.Find("FaceSad");
        FaceThink = GameObject.Find("FaceThink");
        FaceHappy.SetActive(false);
        FaceSad.SetActive(false);
    }

    void Update()
    {
        // Mouse position in world space; assigning it to a Vector2 drops z so it can be tested
        // against each sprite's bounds.
        Vector2 MyMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        bool InsidePizza = Pizza.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsidePizza == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && canusepizza == false)
        {
            Tap.clip = TapClip;
            Tap.Play();
            canusepizza = true;
            check = check + "1";
            count = count + 1;
            Pizza.SetActive(false);
        }

        bool InsideEgg = Egg.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideEgg == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && canuseegg == false)
        {
            Tap.clip = TapClip;
            Tap.Play();
            canuseegg = true;
            check = check + "1";
            count = count + 1;
            Egg.SetActive(false);
        }

        bool InsidePoison = Poison.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsidePoison == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && canusepoison == false)
        {
            Tap.clip = TapClip;
            Tap.Play();
            canusepoison = true;
            check = check + "1";
            count = count + 1;
            Poison.SetActive(false);
        }

        bool InsideMeat = Meat.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideMeat == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && canusemeat == false)
        {
            Tap.clip = TapClip;
            Tap.Play();
            canusemeat = true;
            check = check + "2";
            count = count + 1;
            Meat.SetActive(false);
        }

        bool InsideJuice = Juice.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideJuice == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && canusejuice == false)
        {
            Tap.clip = TapClip;
            Tap.Play();
            canusejuice = true;
            check = check + "2";
            count = count + 1;
            Juice.SetActive(false);
        }

        bool InsideChease = Chease.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideChease == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && canusechease == false)
        {
            Tap.clip = TapClip;
            Tap.Play();
            canusechease = true;
            check = check + "2";
            count = count + 1;
            Chease.SetActive(false);
        }

        // Any pick outside the first three items loses. For example, Pizza, Egg, Meat gives "112"
        // with count 3, so the sad face is shown.
        if(count == 3 && check != "111")
        {
            FaceHappy.SetActive(false);
            FaceThink.SetActive(false);
            FaceSad.SetActive(true);
            Debug.Log("lose");
            Invoke("Lose", 1);
        }

        // Only Pizza, Egg and Poison, in any order, give "111".
        if(count == 3 && check == "111")
        {
            FaceHappy.SetActive(true);
            FaceThink.SetActive(false);
            FaceSad.SetActive(false);
            Invoke("Win", 1);
        }
    }

    void Lose()
    {
        Time.timeScale = 0;
        LosePanel.SetActive(true);
    }

    void Win()
    {
        // Keeps the highest unlocked level: a saved value of 3 (or none, which reads as 0) becomes
        // 5, while 8 is kept.
        if (PlayerPrefs.GetInt("Levels") > 5)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 5);
        }
        Time.timeScale = 0;
        WinPanel.SetActive(true);
    }
}
