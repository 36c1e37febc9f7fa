/*
 * Clears a Cub's takePos flag while the Cub is inside this trigger and sets it back to true when
 * the Cub leaves, logging the entry and the exit.
 */
using UnityEngine;

public class WolfChildTrigger : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "Cub")
        {
            collider.gameObject.GetComponent<Wolffollow>().takePos = false;
            Debug.Log("Enter");
        }

    }
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Cub")
        {
            // Clearing again on every physics step overrides anything that sets takePos to true
            // while the Cub is still inside.
            collider.gameObject.GetComponent<Wolffollow>().takePos = false;

        }

    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Cub")
        {
            Debug.Log("Exit");
            collider.gameObject.GetComponent<Wolffollow>().takePos = true;
            Debug.Log("Exit");
        }

    }
}
