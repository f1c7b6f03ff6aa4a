/*
 * Fires Eric's bullet when EricFireFunction is called: it creates the bullet prefab at spawnPoint,
 * plays this object's AudioSource and enables the muzzle object.
 */
using UnityEngine;



public class EricSilentHandler : MonoBehaviour
{
    public Transform spawnPoint;
    public GameObject bullet;

    Animator anim;
    Animator panim;
    float startfire;
    bool fire;
    private bool triggerd;
    private GameObject player;
    public GameObject muzzle;
    private float nextfire = 4.0f;
    // Use this for initialization
    void Start()
    {

        anim = GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player");
        // If no Player-tagged object exists when Start runs, this lookup fails.
        panim = player.GetComponent<Animator>();
    }

    public void EricFireFunction()
    {

        print("Eric Fire is Calling");

        // The copy is made at the spawn point's position with no rotation.
        Instantiate(bullet, spawnPoint.position, Quaternion.identity);
        GetComponent<AudioSource>().Play();
        muzzle.SetActive(true);

    }


}
