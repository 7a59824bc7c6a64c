/*
 * Shows a hint only after a glow animation is ready: Update watches the glow's Animator for the
 * WhiteYellow state, and each HintInput press then alternates between opening the panel with the
 * game paused and closing it with play resumed and the glow restarted.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintNavigation : MonoBehaviour
{
    private Image HintImage;
    private Text HintEngText;
    private Text HintRuText;
    private int countHint;
    private Animator HintLight;
    private bool hintrdytouse;
    private bool canuse;

    void Start()
    {
        HintLight = GameObject.Find("HintLight").GetComponent<Animator>();
        HintEngText = GameObject.Find("HintEngText").GetComponent<Text>();
        HintRuText = GameObject.Find("HintRuText").GetComponent<Text>();
        HintImage = GameObject.Find("HintImage").GetComponent<Image>();
        // Hidden only after the lookup, because GameObject.Find does not return inactive objects.
        HintImage.gameObject.SetActive(false);
    }
    void Update()
    {
        if (HintLight.GetCurrentAnimatorStateInfo(0).IsName("WhiteYellow"))
            hintrdytouse = true;
    }
    public void HintInput()
    {
        if (hintrdytouse)
            countHint++;
        // Presses before the ready state leave the count at 0, so neither branch runs.
        if (countHint == 1) // Up hint
        {
            Time.timeScale = 0;
            canuse = true;
            HintImage.gameObject.SetActive(true);
            // If the stored language is neither 1 nor 2, both texts keep whatever active state
            // they already had.
            if (PlayerPrefs.GetInt("Language") == 1) // English
            {
                HintEngText.gameObject.SetActive(true);
                HintRuText.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Language") == 2) // Rus
            {
                HintRuText.gameObject.SetActive(true);
                HintEngText.gameObject.SetActive(false);
            }
        }
        if (countHint == 2) // Down hint
        {
            Time.timeScale = 1;
            HintImage.gameObject.SetActive(false);
            hintrdytouse = false;
            // Rebind returns the glow to its default state, so it must reach WhiteYellow again
            // before the next press counts.
            HintLight.Rebind();
            countHint = 0;
        }
    }
    /// <summary>
    /// Closes the hint and clears the same flag, counter and glow as the second press.
    /// </summary>
    void OffNavigation()
    {
        canuse = false;
        HintImage.gameObject.SetActive(false);
        hintrdytouse = false;
        HintLight.Rebind();
        countHint = 0;
    }
}
