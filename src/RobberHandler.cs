/*
 * Makes an enemy stop its spline path and shoot while the player is inside its trigger, then
 * resume walking the path once the player leaves. Update aims it at the player and restarts the
 * Fire animation at most every two seconds. RobberFire plays the audio, shows the muzzle and
 * spawns a bullet at spawnPoint.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;

public class RobberHandler : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject bullet;

    public GameObject muzzle;

    Animator anim;
    Animator panim;

    float startfire;
    float nextfire=2f;
    bool fire;
    bool triggerd;

    GameObject player;
    

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        panim = player.GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // Needs an IndividualEnemyHealth component on this object. Firing pauses while either side
        // is dead or while the player's animator has its fly flag set.
        if (fire && Time.time > startfire && !GetComponent<IndividualEnemyHealth>().isDead && !PlayerHealthHandler.isDead && ! panim.GetBool("fly"))
        {
           
            transform.LookAt(player.transform);
            // startfire is the earliest time of the next shot: firing at Time.time 5 sets it to 7.
            startfire = nextfire + Time.time;
            anim.Play("Fire");
        }
        else if (!fire && triggerd && !GetComponent<IndividualEnemyHealth>().isDead && !panim.GetBool("fly"))
        {
            transform.LookAt(player.transform);
            anim.Play("Run");

        }

            
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            fire = true;
            triggerd = true;
            GetComponent<SplineController>().enabled = false;
            
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            fire = false;
            triggerd = false;
            GetComponent<SplineController>().enabled = true;
            anim.Play("Walk");

        }
    }


    public void RobberFire()
    {
        print("Robber Fire Called");
        GetComponent<AudioSource>().Play();
        muzzle.SetActive(true);
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
    }
}
