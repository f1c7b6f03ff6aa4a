using UnityEngine;
using UnityEngine.UI;
using FluffyUnderware.Curvy;
public class Octarious : MonoBehaviour {

	public GameObject levelcomplete;
	bool completing;

	
	void Start () {
		
	}
	void FixedUpdate()
	{
		// Needs exactly 11 kills and the boss bar at half or less.
		if(GamePlayMenuHandler.EnemiesKilled == 11 && GameObject.Find("EnemyHealth").GetComponent<Image>().fillAmount <= 0.5)
		{
			// Checked each physics step; completing latches so that completion follows once, seven
			// seconds after this first holds.
			if(!completing) Invoke("Complete", 7f);
			completing = true;
		}
		else
		{
			levelcomplete.SetActive(false);
		}
	}

	public void Complete()
	{
		GameObject.Find("MenusHandler").GetComponent<GamePlayMenuHandler>().LevelCompletedFunction();
	}
}
