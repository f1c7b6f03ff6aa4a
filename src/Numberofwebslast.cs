using UnityEngine;

public class Numberofwebslast : MonoBehaviour {

	void Start ()
    {
		// Same as Numberofwebs, but sets 10 webs.
		MyAnimationsHandler.webb = 10;
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
