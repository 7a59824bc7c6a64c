/*
 * Runs a choose-one minigame: Start places the girl and Orest on random sides, and the first click
 * on either decides the outcome. Clicking the girl plays her animation and calls Win after one
 * second. Clicking Orest plays a scream and its animation and calls Lose. Both results pause the
 * game and show a panel, and Win also saves progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OrestControll : MonoBehaviour
{
    private GameObject Girl;
    private GameObject Orest;
    private Animator GirlAnim;
    private Animator OrestAnim;
    private int Rand;
    Vector2 pos1 = new Vector2(-2f, -0.5f);
    Vector2 pos2 = new Vector2(2f, -0.5f);
    /// <summary>
    /// Set by the first valid click so that neither sprite can be chosen afterwards. If both are
    /// under the mouse in one frame, the girl is checked first and wins.
    /// </summary>
    bool end;
    private AudioSource Scream;
    private AudioClip ScreamClip;
    private GameObject LosePanel;
    private GameObject WinPanel;


    void Start()
    {
        Time.timeScale = 1;
        LosePanel = GameObject.Find("LosePanel");
        WinPanel = GameObject.Find("WinPanel");
        LosePanel.SetActive(false);
        WinPanel.SetActive(false);

        Scream = GameObject.Find("Skream").GetComponent<AudioSource>();
        ScreamClip = Resources.Load<AudioClip>("Sounds/Skream");
        Girl = GameObject.Find("Girl");
        GirlAnim = GameObject.Find("Girl").GetComponent<Animator>();

        Orest = GameObject.Find("Orest");
        OrestAnim = GameObject.Find("Orest").GetComponent<Animator>();

        // Integer Random.Range excludes the maximum, so Rand is 1 or 2, picking one of the two
        // arrangements.
        Rand = Random.Range(1, 3);
        switch(Rand)
        {
            case 1:
                Girl.transform.position = pos1;
                Orest.transform.position = pos2;
                break;
            case 2:
                Girl.transform.position = pos2;
                Orest.transform.position = pos1;
                break;
        }
    }

    void Update()
    {

        Vector2 MyMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);


        bool InsideGirl = Girl.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideGirl == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && end == false)
        {
            end = true;
            GirlAnim.SetBool("play", true);
            Invoke("Win", 1);

        }

       
        bool InsideOrest = Orest.GetComponent<SpriteRenderer>().bounds.Contains(MyMouse);
        if (InsideOrest == true && Time.timeScale == 1 && Input.GetMouseButtonDown(0) && end == false)
        {
            Scream.clip = ScreamClip;
            Scream.Play();
            end = true;
            OrestAnim.SetBool("play", true);
            Invoke("Lose", 1);
        }
    }

    void Win()
    {
        Time.timeScale = 0;
        WinPanel.SetActive(true);

        // Raises the saved level to 6 unless it is already higher.
        if (PlayerPrefs.GetInt("Levels") > 6)
        {

        }
        else
        {
            PlayerPrefs.SetInt("Levels", 6);
        }

        Debug.Log("Win");
    }
    void Lose()
    {
        Time.timeScale = 0;
        LosePanel.SetActive(true);
        Debug.Log("Lose");
    }
}
