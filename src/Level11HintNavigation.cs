/*
 * For this level, the hint is a set of five highlight markers instead of a text panel. The glow's
 * Animator still gates their use, and presses alternate between showing the markers with time
 * paused and hiding them with time resumed and the glow restarted.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level11HintNavigation : MonoBehaviour
{
    private int countHint;
    private Animator HintLight;
    private bool hintrdytouse;
    private bool canuse;
    private GameObject HintLight1;
    private GameObject HintLight2;
    private GameObject HintLight3;
    private GameObject HintLight4;
    private GameObject HintLight5;

    void Start()
    {
        HintLight = GameObject.Find("HintLight").GetComponent<Animator>();
        HintLight1 = GameObject.Find("HintLight1");
        HintLight2 = GameObject.Find("HintLight2");
        HintLight3 = GameObject.Find("HintLight3");
        HintLight4 = GameObject.Find("HintLight4");
        HintLight5 = GameObject.Find("HintLight5");
        // The markers are found while still active and only then hidden, since GameObject.Find
        // cannot locate inactive objects.
        HintLight1.SetActive(false);
        HintLight2.SetActive(false);
        HintLight3.SetActive(false);
        HintLight4.SetActive(false);
        HintLight5.SetActive(false);
    }
    void Update()
    {
        // Only layer 0 is checked; once set, the flag stays true until the second press clears it.
        if (HintLight.GetCurrentAnimatorStateInfo(0).IsName("WhiteYellow"))
            hintrdytouse = true;
    }
    public void HintInput()
    {
        // For example, the first ready press gives 1 and shows the markers, and the second gives
        // 2, hides them and resets the count to 0.
        if (hintrdytouse)
            countHint++;
        if (countHint == 1) // Up hint
        {
            Time.timeScale = 0;
            canuse = true;

            HintLight1.SetActive(true);
            HintLight2.SetActive(true);
            HintLight3.SetActive(true);
            HintLight4.SetActive(true);
            HintLight5.SetActive(true);
        }
        if (countHint == 2) // Down hint
        {
            Time.timeScale = 1;

            HintLight1.SetActive(false);
            HintLight2.SetActive(false);
            HintLight3.SetActive(false);
            HintLight4.SetActive(false);
            HintLight5.SetActive(false);

            hintrdytouse = false;
            // Restarting the glow from its default state means the next hint waits for WhiteYellow
            // again.
            HintLight.Rebind();
            countHint = 0;
        }
    }
}
