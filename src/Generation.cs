/*
 * Keeps one Holl instance, which is created in Start far off at x -100 and hidden. While cangen is
 * true, the instance is moved to a random x and reactivated whenever it is inactive. Bicycle
 * clears cangen and calls DestroyHoll at the finish.
 */
using System.Collections.Generic;
using UnityEngine;

public class Generation : MonoBehaviour
{
    public GameObject Holl;
    List<GameObject> HollList;
    public bool cangen = true;

    // Use this for initialization
    void Start()
    {
        HollList = new List<GameObject>();
        Holl = Resources.Load<GameObject>("Bicycle/Prefab/Holl");

        GameObject go = Instantiate(Holl, new Vector3(-100, 0, 0), Quaternion.identity);
        // Renamed so that Bicycle's name check recognizes the clone.
        go.name = "Holl";
        go.SetActive(false);
        HollList.Add(go);
    }

    // Update is called once per frame
    void Update()
    {
        if (cangen)
        {
            Gen();
        }
    }

    void Gen()
    {
        for (int i = 0; i < HollList.Count; i++)
        {
            if (!HollList[0].activeInHierarchy)
            {
                // Random.Range with int arguments excludes the maximum, so x is -2, -1, 0 or 1.
                HollList[0].transform.position = new Vector3(Random.Range(-2, 2), -0.5f, 0);
                HollList[0].SetActive(true);
            }
        }
    }

    public void DestroyHoll()
    {
        for (int i = 0; i < HollList.Count; i++)
        {
            Destroy(HollList[0]);
        }
    }
}
