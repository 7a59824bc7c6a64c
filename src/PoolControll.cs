/*
 * Runs a pool minigame. Clicking the drink, fries and burger hides each one, plays an eating sound
 * and turns the matching person's smile sad, while pickcount tracks how many were eaten. After all
 * three, the slim hero is replaced by the fat one. Clicking the pool starts a jump on whichever
 * hero is current and schedules a splash half a second later. Update then watches the animators:
 * the fat hero reaching a Win state leads to the Win coroutine, and the slim hero reaching Lose
 * leads to the Lose coroutine, each pausing the game after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PoolControll : MonoBehaviour
{
    private GameObject P1Smile;
    private GameObject P1Sad;

    private GameObject P2Smile;
    private GameObject P2Sad;

    private GameObject P3Sad;
    private GameObject P3Smile;
    private GameObject Drink;
    private GameObject Fry;
    private GameObject Burger;
    private GameObject SlimHero;
    private GameObject FatHero;
    private Animator SlimAnim;
    private Animator FatAnim;

    private GameObject PoolInput;
    /// <summary>
    /// Count of food items eaten, from 0 to 3; each item can add to it only once because it is
    /// hidden after its click.
    /// </summary>
    int pickcount;

    private AudioSource PoolSource;
    private AudioClip EatClip;
    private AudioClip SplashClip;
    private GameObject LosePanel;
    private GameObject WinPanel;

    void Start()
    {
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);
        PoolSource = GameObject.Find("PoolSource").GetComponent<AudioSource>();
        EatClip = Resources.Load<AudioClip>("Sounds/Pool/Eating");
        SplashClip = Resources.Load<AudioClip>("Sounds/Pool/Splash");

        PoolInput = GameObject.Find("PoolInput");
        SlimHero = GameObject.Find("SlimHero");
        // Both heroes are found while active, since GameObject.Find skips inactive objects, and
        // only then is FatHero hidden.
        SlimAnim = GameObject.Find("SlimHero").GetComponent<Animator>();
        FatHero = GameObject.Find("FatHero");
        FatAnim = GameObject.Find("FatHero").GetComponent<Animator>();
        FatHero.SetActive(false);

        P1Smile = GameObject.Find("P1Smile");
        P1Sad = GameObject.Find("P1Sad");
        P1Sad.SetActive(false);

        P2Smile = GameObject.Find("P2Smile");
        P2Sad = GameObject.Find("P2Sad");
        P2Sad.SetActive(false);

        P3Sad = GameObject.Find("P3Sad");
        P3Smile = GameObject.Find("P3Smile");
        P3Sad.SetActive(false);


        Drink = GameObject.Find("Drink");
        Fry = GameObject.Find("Fry");
        Burger = GameObject.Find("Burger");
    }

    
    void Update()
    {
        Vector2 MyMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        bool InsideDrink = Drink.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        // The activeInHierarchy check keeps a hidden item from being counted again, even though
        // its bounds stay in place.
        if (InsideDrink == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && Drink.activeInHierarchy == true)
        {
            PoolSource.clip = EatClip;
            PoolSource.Play();
            pickcount = pickcount + 1;
            Drink.SetActive(false);
            P1Smile.SetActive(false);
            P1Sad.SetActive(true);

        }
        bool InsideFry = Fry.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideFry == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && Fry.activeInHierarchy == true)
        {
            PoolSource.clip = EatClip;
            PoolSource.Play();
            pickcount = pickcount + 1;
            Fry.SetActive(false);
            P2Smile.SetActive(false);
            P2Sad.SetActive(true);
            
        }
        bool InsideBurger = Burger.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideBurger == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && Burger.activeInHierarchy == true)
        {
            PoolSource.clip = EatClip;
            PoolSource.Play();
            pickcount = pickcount + 1;
            Burger.SetActive(false);
            P3Smile.SetActive(false);
            P3Sad.SetActive(true);
            
        }

        bool InsidePool = PoolInput.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsidePool == true && Time.timeScale == 1)
        {
            // With fewer than three items eaten the slim hero jumps; with all three the fat hero
            // jumps. Either way, the splash sound follows 0.5 s later through PlaySplash.
            if(Input.GetMouseButtonDown(0) && pickcount != 3)
            {
                Invoke("PlaySplash", 0.5f);
                SlimAnim.SetBool("jump", true);
            }
            

            else if (Input.GetMouseButtonDown(0) && pickcount == 3)
            {
                Invoke("PlaySplash", 0.5f);
                FatAnim.SetBool("jump", true);

            }
        }

        // Case 0 matches nothing, so before any pick the heroes keep the visibility set in Start.
        switch(pickcount)
        {
            case 1:
                SlimHero.SetActive(true);
                FatHero.SetActive(false);
                break;
                case 2:
                SlimHero.SetActive(true);
                FatHero.SetActive(false);
                break;
                case 3:
                SlimHero.SetActive(false);
                FatHero.SetActive(true);
                break;
        }

        // The outcome comes from animator state names rather than from the click: the coroutine is
        // started while the fat hero's base layer is in the state named Win and the time scale is
        // 1.
        if(FatHero.activeInHierarchy == true && Time.timeScale == 1)
        {
            if (FatAnim.GetCurrentAnimatorStateInfo(0).IsName("Win"))
            {
                StartCoroutine("Win");
            }
        }
       
        if(SlimHero.activeInHierarchy == true && Time.timeScale == 1)
        {
            if (SlimAnim.GetCurrentAnimatorStateInfo(0).IsName("Lose"))
            {
                StartCoroutine("Lose");
            }
        }

    }
    /// <summary>
    /// Called by name through Invoke so that the splash comes after the jump starts.
    /// </summary>
    void PlaySplash()
    {
        PoolSource.clip = SplashClip;
        PoolSource.Play();
    }

    IEnumerator Win()
    {
        yield return new WaitForSeconds(1);
        // Pausing here also blocks every click and the state checks in Update, since all of them
        // require a time scale of 1.
        Time.timeScale = 0;
        WinPanel.SetActive(true);
        // Raises the saved level to 9 unless it is already higher.
        if (PlayerPrefs.GetInt("Levels") > 9)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 9);
        }

        Debug.Log("Win");
    }

    IEnumerator Lose()
    {
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        LosePanel.SetActive(true);
        Debug.Log("Lose");
    }
}
