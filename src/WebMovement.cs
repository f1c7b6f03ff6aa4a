/*
 * Moves a fired web forward each frame and resolves what it hits. Enemy2 and Enemy objects lose
 * 0.2 of their health bar, or are killed here and reported to the menu handler when that bar would
 * empty. The octavious boss drains the shared EnemyHealth bar, and the player drains PlayerHealth.
 * The web is destroyed on any collision or two seconds after spawning.
 */
using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy.Controllers;


public class WebMovement : MonoBehaviour
{
    Rigidbody rb;
    GameObject player;
    GameObject effectinst;

    public GameObject effect;
    // Use this for initialization
    void Start()
    {
        // Both branches schedule removal two seconds after spawning, whether or not the web hits
        // anything.
        if(LevelHandler.LevelNumber != 4)
        Destroy(gameObject, 2);
        

        else
        Destroy(gameObject, 2f);
        player = GameObject.FindGameObjectWithTag("Player");




    }

    // Update is called once per frame
    void Update()
    {
        


        // Translate works in local space, so the web advances 10 units per frame along its own
        // facing, and its speed in units per second scales with frame rate.
        transform.Translate(Vector3.forward * 10f);


        



    }

    public void EffectFunction()
    {
    }

    void OnCollisionEnter(Collision other)
    {
        // Every collision spawns the hit effect at the web's position before any tag is checked,
        // and the effect is removed after half a second.
        effectinst = Instantiate(effect, transform.position, Quaternion.identity);

        Destroy(effectinst,0.5f);
        print("collided");

        if (other.gameObject.CompareTag("Enemy2"))
        {
            GetComponent<AudioSource>().Play();
            
            // A bar at or below 0.2 would be emptied by this hit, so the enemy is killed here
            // instead of through ReduceEnemyHealth. Four hits leave 0.20000003 in float
            // arithmetic, hence the small margin: the fifth hit kills.
            if (other.gameObject.GetComponent<IndividualEnemyHealth1>().healthimage.fillAmount <= 0.2001f)
            {
                Destroy(other.gameObject.GetComponent<Rigidbody>());
                Destroy(other.gameObject.GetComponent<CapsuleCollider>());
                Destroy(other.gameObject.GetComponent<SplineController>());
                other.gameObject.GetComponent<IndividualEnemyHealth1>().isDead = true;
            // Enables the first child of the enemy's second child; an enemy with fewer children
            // makes GetChild throw.
            other.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true);

            other.gameObject.GetComponent<Animator>().Play("Death");
            GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().Enemy2Count();



            }

            else
            {
                other.gameObject.GetComponent<Animator>().Play("HitReaction");
                other.gameObject.GetComponent<IndividualEnemyHealth1>().ReduceEnemyHealth();
            }
            Destroy(gameObject);



        }


        if (other.gameObject.CompareTag("Enemy"))
        {
            GetComponent<AudioSource>().Play();

            // Follows the same rules as the Enemy2 branch, but uses IndividualEnemyHealth and
            // reports through EnemyCount.
            if (other.gameObject.GetComponent<IndividualEnemyHealth>().healthimage.fillAmount <= 0.2001f)
            {
                Destroy(other.gameObject.GetComponent<Rigidbody>());
                Destroy(other.gameObject.GetComponent<CapsuleCollider>());
                Destroy(other.gameObject.GetComponent<SplineController>());
                other.gameObject.GetComponent<IndividualEnemyHealth>().isDead = true;
                other.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true);

                other.gameObject.GetComponent<Animator>().Play("Death");
                GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().EnemyCount();


            }

            else
            {
                other.gameObject.GetComponent<Animator>().Play("HitReaction");
                other.gameObject.GetComponent<IndividualEnemyHealth>().ReduceEnemyHealth();
            }
            Destroy(gameObject);



        }

        

        if (other.gameObject.CompareTag("octavious"))
        {
            // The boss bar is looked up by name on each hit and drops 0.025 per hit. Once a hit
            // finds it at 0.05 or below, it is zeroed and the boss dies.
            if (GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount <= 0.05f)
            {
                GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount = 0f;
                Destroy(other.gameObject.GetComponent<Rigidbody>());
                Destroy(other.gameObject.GetComponent<CapsuleCollider>());
                EnemyHealthHandler.EnemyDead = true;
                other.gameObject.transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(true);
                
                other.gameObject.GetComponent<Animator>().Play("Death");


            }
            else
            {
                other.gameObject.GetComponent<Animator>().Play("hitReaction");
            }
            // Runs even after the zeroing above; Image clamps fillAmount to 0..1, so the bar stays
            // at zero.
            GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount -= 0.025f;
            Destroy(gameObject);


        }


        if (other.gameObject.CompareTag("Player"))
        {
            // Each web touching the player costs 0.05, so a full bar lasts about 20 hits.
            GameObject.Find("PlayerHealth").GetComponent<Image>().fillAmount -= 0.05f;


        }

        // Runs for every collision, so a web that hits untagged scenery is removed too.
        Destroy(gameObject);

    }
}
