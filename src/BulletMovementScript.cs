/*
 * Moves a spawned bullet toward the object named "target" until it touches something. If it
 * touches a Player-tagged object, it plays a sound, shows the first child of the gamecanvas-tagged
 * canvas and lowers the player health bar by a damage value chosen in Start from
 * LevelHandler.LevelNumber. The bullet is destroyed on any collision, or one second after it
 * spawns.
 */
using UnityEngine;
using UnityEngine.UI;

public class BulletMovementScript : MonoBehaviour {

    private GameObject target;
    GameObject phealth;
    GameObject canvas;
    private float hitamount;
    private bool collided;

    void Start () {

        target = GameObject.Find("target");

        phealth = GameObject.Find("PlayerHealth");
        canvas = GameObject.FindGameObjectWithTag("gamecanvas");
       


        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Contacts between this bullet's collider and the player's BoxCollider are ignored for the
        // bullet's whole life.
        Physics.IgnoreCollision(player.GetComponent<BoxCollider>(), GetComponent<Collider>());

        // Levels 1 to 4 each set their own damage, and any other level number falls through to 2.
        switch (LevelHandler.LevelNumber)
        {
            //Fred
            case 1:
            {
                hitamount = 5;

                break;
            }

      //Gangester

            case 2:
            {
                hitamount = 4;
                break;
            }
	//Barley		
	    case 3:
            {
                hitamount = 9;
                break;
            }
	//eric

            case 4:
            {
                hitamount = 1.3f;
                    break;
            }
            //minion
            default:
            {
                hitamount = 2;
                    break;
            }


        }
      


        // This timed destroy removes the bullet after one second even when it never collides.
        Destroy(gameObject,1);

    }
	
	// Update is called once per frame
	void Update () {
        // The step is 30 units per frame with no time scaling, and MoveTowards never overshoots.
        // The target's position is read again each frame, so the bullet follows a moving target.
        if(!collided) transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 30f);
       
	}

    void OnCollisionEnter(Collision other)
    {
        // This is set first so Update stops moving the bullet in the frames before Destroy takes
        // effect.
        collided = true;
        

        print(other.gameObject.tag);
        if (other.gameObject.CompareTag("Player"))
        {
            GetComponent<AudioSource>().Play();
            // Child 0 of the canvas is switched on at every player hit and is not switched off
            // here.
            canvas.transform.GetChild(0).gameObject.SetActive(true);
            // The hit is scaled by the physics step, not the frame time, so it is the same at any
            // frame rate. For example, 5 removes 0.1 of the bar.
            phealth.GetComponent<Image>().fillAmount -= hitamount * Time.fixedDeltaTime;
            Destroy(gameObject);
        }
        else
        {
               
            print("Not with Player");
            Destroy(gameObject);

        }


    }
}
