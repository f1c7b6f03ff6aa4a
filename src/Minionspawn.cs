/*
 * Starts a minion spawning coroutine when the object starts, after disabling the player's
 * BoxCollider and showing the enemy health object. Each wave spawns one minion at pos, pos2 and
 * pos3 in turn, one second apart, and then waits 20 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Minionspawn : MonoBehaviour
{

    public GameObject minions;
    public Transform pos, pos2, pos3;
    public GameObject enemyhealth;
    void Start()
    {
        GameObject.FindGameObjectWithTag("Player").GetComponent<BoxCollider>().enabled = false;
      StartCoroutine(Getit());
      enemyhealth.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator Getit()
    {
      // i runs from 0 to 100 inclusive, which gives 101 waves and 303 minions, with each wave
      // starting about 22 seconds after the previous one.
      for (int i=0; i <= 100; i++)
      {
        Instantiate(minions, pos.position, pos.rotation);
        yield return new WaitForSeconds(1);


        // All three spawns use pos's rotation; only the position differs.
        Instantiate(minions, pos2.position, pos.rotation);
        yield return new WaitForSeconds(1);



        Instantiate(minions, pos3.position, pos.rotation);
        yield return new WaitForSeconds(20);

      }



    }
}
