/*
 * Shows the assigned help text while a collider named TriggerforTP stays inside this object's
 * trigger, and hides it again when that collider leaves.
 */
using UnityEngine;

public class PodskazkaSM : MonoBehaviour
{
    public GameObject HelpText;
    void Start()
    {
        HelpText.SetActive(false);
    }

   
    void OnTriggerStay(Collider coll)
    {
        if(coll.gameObject.name == "TriggerforTP")
        {
            HelpText.SetActive(true);
        }
    }

    void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.name == "TriggerforTP")
        {
            HelpText.SetActive(false);
        }
    }

   

}
