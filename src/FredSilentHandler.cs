/*
 * When FredFirefunction is called, it plays this object's AudioSource, then creates the bullet
 * prefab at spawnPoint and activates the muzzle object.
 */
using UnityEngine;



public class FredSilentHandler : MonoBehaviour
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

    private float nextfire = 4.0f;
    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        // Start fails here unless a Player-tagged object with an Animator is present.
        panim = player.GetComponent<Animator>();
    }

    public void FredFirefunction()
    {
        print("Fred Fire Function Called");
        GetComponent<AudioSource>().Play();
        // The bullet takes only the spawn point's position; its rotation is identity.
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
        muzzle.SetActive(true);

    }


}
