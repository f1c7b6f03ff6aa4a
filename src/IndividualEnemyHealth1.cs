/*
 * Keeps one enemy's health as a UI Image fill: each ReduceEnemyHealth call removes 0.2, and at
 * zero or less the enemy is marked dead, loses physics, plays Death and is counted.
 */
using UnityEngine;
using UnityEngine.UI;
public class IndividualEnemyHealth1 : MonoBehaviour
{
	
	public Image healthimage;
	public bool isDead;
	// Use this for initialization
	void Start ()
	{
		isDead = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ReduceEnemyHealth()
	{
		healthimage.fillAmount -= 0.2f;
		
		if(healthimage.fillAmount <= 0)
		{
			isDead = true;
			Destroy(GetComponent<Rigidbody>());
			Destroy(GetComponent<CapsuleCollider>());
			GetComponent<Animator>().Play("Death");
			GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().Enemy2Count();
			
		}
		
	}
}
