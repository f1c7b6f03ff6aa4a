/*
 * Tracks an enemy's health as the fill of a UI Image. Each ReduceEnemyHealth call removes 0.2.
 * Once the fill reaches zero or below, it marks the enemy dead, removes its Rigidbody and
 * CapsuleCollider, plays Death and tells the MenusHandler's GamePlayMenuHandler to count the kill.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndividualEnemyHealth : MonoBehaviour {
    public Image healthimage;
    public bool isDead;

    // Use this for initialization
    void Start () {
        isDead = false;

    }

    // Update is called once per frame
    void Update () {
		
	}

    public void ReduceEnemyHealth()
    {
        // Starting from a full bar of 1, about five calls empty it.
        healthimage.fillAmount -= 0.2f;
        if (healthimage.fillAmount <= 0)
        {
            isDead = true;
            
            // Without these physics components, the body can no longer be hit or pushed.
            Destroy(GetComponent<Rigidbody>());
            Destroy(GetComponent<CapsuleCollider>());

            GetComponent<Animator>().Play("Death");
            GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().EnemyCount();
        }
    }
}
