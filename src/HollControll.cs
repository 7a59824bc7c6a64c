using UnityEngine;

public class HollControll : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.Translate(Vector3.down * 1 * Time.deltaTime);
        if (gameObject.transform.position.y < -2.8f)
        {
            gameObject.SetActive(false);

        }
    }
}
