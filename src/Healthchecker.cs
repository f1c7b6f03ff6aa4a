/*
 * Polls the kill counter every frame and, at four kills, asks the menu handler once to run level
 * completion.
 */
using UnityEngine;
using UnityEngine.UI;

public class Healthchecker : MonoBehaviour {
		int count;

		void Start () {
				count = 0;
		}

		// Update is called once per frame
		void Update () {
			if (GamePlayMenuHandler.EnemiesKilled == 4 && count == 0) {
				Invoke ("Levelcomplete", 0);
				// Latch stops repeat calls while kills stay at four.
				count = 1;
			}
		}

		public void Levelcomplete () {
				GameObject.Find ("MenusHandler").GetComponent<GamePlayMenuHandler> ().LevelCompletedFunction ();
		}
}
