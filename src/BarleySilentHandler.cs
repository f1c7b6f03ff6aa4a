/*
 * Spawns one bullet when BarleyFireFunction is called, placing it at the spawn point, playing the
 * attached AudioSource and showing the muzzle object.
 */
using UnityEngine;



public class BarleySilentHandler : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject muzzle;
    public GameObject bullet;


    Animator anim;
    Animator panim;
    float startfire;
    bool fire;
    private bool triggerd;
    private GameObject player;

    private float nextfire = 4.0f;

    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        // Start needs a Player-tagged object with an Animator in the scene, or this line throws.
        panim = player.GetComponent<Animator>();
    }

    public void BarleyFireFunction()
    {

        print("BarleyFireCalled");

        // Quaternion.identity leaves the new bullet unrotated.
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
        GetComponent<AudioSource>().Play();
        muzzle.SetActive(true);

    }
}
