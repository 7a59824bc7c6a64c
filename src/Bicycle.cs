/*
 * Runs a riding scene in which the Hero is steered sideways by device tilt and kept between x -2.5
 * and 3. Touching an object named Holl plays a laugh, and half a second later time freezes and the
 * lose panel shows. When the NewTerrain animator reaches FinishAnim, spawning stops, the ride
 * halts and the Win and Die choices appear. Tapping Win shows a sprite, stores 15 under Levels and
 * loads Menu after three seconds. Tapping Die plays a scream and then pauses with the lose panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Bicycle : MonoBehaviour
{
    GameObject Hero;
    Animator NewTerrain;
    Animator bicycleRide;
    GameObject Win;
    GameObject Die;
    GameObject WinSprite;
    GameObject DieSprite;
    AudioSource BicycleSource;
    AudioClip Laugh;
    AudioClip SkreamClip;
    GameObject LosePanel;
    GameObject WinPanel;
    AudioSource BikeSource;
    /// <summary>
    /// Cleared once the finish animation is reached, so tilt stops moving the Hero; nothing in this
    /// class sets it back to true.
    /// </summary>
    bool candrive = true;
    // Use this for initialization
    void Start()
    {
        BikeSource = GameObject.Find("BikeSource").GetComponent<AudioSource>();

        // Time.timeScale is global and survives scene loads, and the lose and win paths of these
        // scenes leave it at 0, so it is reset to 1 here.
        Time.timeScale = 1;
        // The panels and sprites are each found while still active, because GameObject.Find skips
        // inactive objects, and only then hidden.
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);

        BicycleSource = GameObject.Find("BicycleSource").GetComponent<AudioSource>();
        Laugh = Resources.Load<AudioClip>("Sounds/Laugh");
        SkreamClip = Resources.Load<AudioClip>("Sounds/Skream");
        WinSprite = GameObject.Find("WinSprite");
        WinSprite.SetActive(false);
        DieSprite = GameObject.Find("DieSprite");
        DieSprite.SetActive(false);
        Win = GameObject.Find("Win");
        Win.SetActive(false);
        Die = GameObject.Find("Die");
        Die.SetActive(false);

        bicycleRide = GameObject.Find("bicycleRide").GetComponent<Animator>();

        NewTerrain = GameObject.Find("NewTerrain").GetComponent<Animator>();
        Hero = GameObject.Find("Hero");
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale == 0)
        { BikeSource.mute = true; }
        else { BikeSource.mute = false; }

        // This block runs again on every frame while the state stays FinishAnim, so the Hero stays
        // pinned to the origin and the Generation calls repeat.
        if (NewTerrain.GetCurrentAnimatorStateInfo(0).IsName("FinishAnim"))
        {
            GameObject.Find("Generation").GetComponent<Generation>().cangen = false;
            GameObject.Find("Generation").GetComponent<Generation>().DestroyHoll();
            candrive = false;
            bicycleRide.SetBool("stop", true);
            Hero.transform.position = new Vector2(0, 0);
            BikeSource.mute = true;
            Win.SetActive(true);
            Die.SetActive(true);
        }

        // The clamp runs before this frame's Translate, so the Hero can pass the range by one
        // frame's movement until the next Update; for example, an x of 3.4 becomes 3.
        if (Hero.transform.position.x > 3)
        {
            Hero.transform.position = new Vector2(3, Hero.transform.position.y);
        }

        if (Hero.transform.position.x < -2.5f)
        {
            Hero.transform.position = new Vector2(-2.5f, Hero.transform.position.y);
        }

        if (candrive)
        {
            // A tilt x of 0.4 over a 0.02 s frame moves the Hero 0.4 * 0.02 * 5 = 0.04 units.
            Hero.transform.Translate(Input.acceleration.x * Time.deltaTime * 5, 0, 0);
        }

        Vector2 MousePoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        bool Touch = Win.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && Win.activeInHierarchy)
        {
            StartCoroutine("WinEI");
        }

        bool Touch2 = Die.GetComponent<SpriteRenderer>().bounds.Contains(MousePoint);
        if (Touch2 && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && Win.activeInHierarchy)
        {
            StartCoroutine("DieEI");
        }
        
    }

    IEnumerator WinEI()
    {
        WinSprite.SetActive(true);
        yield return new WaitForSeconds(3f);
        PlayerPrefs.SetInt("Levels", 15);
        SceneManager.LoadScene("Menu");
    }

    IEnumerator DieEI()
    {
        DieSprite.SetActive(true);
        BicycleSource.clip = SkreamClip;
        BicycleSource.Play();
        yield return new WaitForSeconds(3f);
        Time.timeScale = 0;
        LosePanel.SetActive(true);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // Matched by name, which Generation assigns to the instance it creates.
        if (coll.gameObject.name == "Holl")
        {
            BicycleSource.clip = Laugh;
            BicycleSource.Play();
            StartCoroutine("LoseRdy");
        }
    }

    IEnumerator LoseRdy()
    {
        yield return new WaitForSeconds(0.5f);
        Time.timeScale = 0;
        LosePanel.SetActive(true);
    }
}
