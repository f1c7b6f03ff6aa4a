/*
 * Controls a gangster enemy that stays idle with its NavMeshAgent off until the player comes near.
 * Each frame, Update checks IndividualEnemyHealth and the player's distance. Close up, the
 * gangster faces the player and plays Fire. A bit farther away, it plays Run. Either of these
 * branches enables the agent, which then chases the player. When the player enters its trigger,
 * its SplineController is switched off.
 */
using FluffyUnderware.Curvy.Controllers;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class GangSterHandler : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject bullet;
    public GameObject muzzle;

    Animator anim;
    Animator panim;
    float startfire;
    bool fire;
    private bool triggerd;

    private GameObject player;


    private NavMeshAgent agent;

    private float nextfire = 4.0f;
    private float distance;


    void Start()
    {

        // The agent starts disabled. Update still reads its stoppingDistance, but it only sets a
        // destination once a branch below enables the agent.
        GetComponent<NavMeshAgent>().enabled = false;
        anim = GetComponent<Animator>();
        anim.Play("Idle");

        player = GameObject.FindGameObjectWithTag("Player");
        panim = player.GetComponent<Animator>();

        agent = gameObject.GetComponent<NavMeshAgent>();

    }

    private void Update()
    {

        if (GetComponent<IndividualEnemyHealth>().isDead)
        {
            anim.Play("Death");

        }
            // Nothing in this class disables the agent again after it is enabled, so from then on
            // it steers to the player every frame.
            if (agent.enabled) agent.SetDestination(player.transform.position);
        distance = Vector3.Distance(transform.position, player.transform.position);
        

        // Example with stoppingDistance 10: a player 35 away triggers Fire (35 ≤ 40), one 60 away
        // triggers Run (40 to 80), and at 90 neither branch runs, so the last animation keeps
        // playing. At exactly 40, the Fire branch wins because it is checked first.
        if (!GetComponent<IndividualEnemyHealth>().isDead && !PlayerHealthHandler.isDead && !panim.GetBool("fly") && distance <= agent.stoppingDistance + 30)
        {
            transform.LookAt(player.transform);
            startfire = nextfire + Time.time;
            GetComponent<NavMeshAgent>().enabled = true;
            anim.Play("Fire");
        }
        else if (distance >= agent.stoppingDistance + 30 && !GetComponent<IndividualEnemyHealth>().isDead && distance <= agent.stoppingDistance+70 ) {
            GetComponent<NavMeshAgent>().enabled = true;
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

            // This stops SplineController movement on this enemy, and OnTriggerExit does not turn
            // it back on.
            GetComponent<SplineController>().enabled = false;


        }



    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            fire = false;
            triggerd = false;
        }
    }
    public void GangsterFireFunction()
    {
        print("Gangseter Fire Called");
        GetComponent<AudioSource>().Play();
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
        muzzle.SetActive(true);

    }
}
