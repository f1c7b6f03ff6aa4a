using UnityEngine;

public class ActivationScript : MonoBehaviour
{
	/// <summary>
	/// Static, so one flag is shared by all triggers; any instance's Start clears it.
	/// </summary>
	public static bool isActivated;
	public GameObject badmash;
	

	void Start ()
	{
		isActivated = false;//set to true once the player touches this trigger
	}
	
	void Update ()
	{
		
	}

	private void OnTriggerEnter(Collider other) {//if player touches activated is true.
		if(other.gameObject.CompareTag("Player"))
		{
			print("Activated");
			isActivated= true;
			badmash.SetActive(true);
		}
	}
}
