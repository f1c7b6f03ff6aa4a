using UnityEngine;
using UnityEngine.UI;

public class Improveitman : MonoBehaviour {
		public Text  text;

		// Use this for initialization
		void Start () {

		}

		// Update is called once per frame
		void Update () {
				// Concatenating with a leading space converts webb to text for the label.
				text.text = " " + MyAnimationsHandler.webb;
		}
}
