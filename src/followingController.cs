/*
 * Exposes through the static istrigger whether the player is inside this object's trigger; the
 * flag is shared by every instance, so the latest enter or exit wins. On start, this object's
 * BoxCollider is set to ignore the player's BoxCollider.
 */
using UnityEngine;
using FluffyUnderware.Curvy;



public class followingController : MonoBehaviour
{
    public static bool istrigger;
    // Use this for initialization
    void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");

        Physics.IgnoreCollision(GetComponent<BoxCollider>(), player.GetComponent<BoxCollider>());
    }

    // Update is called once per frame
    void Update()
    {
       
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            istrigger = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            istrigger = false;
        }
    }
}
