using UnityEngine;

public class showhidehealt : MonoBehaviour
{
    
    // Use this for initialization
    void Start()
    {
       
    }
    void OnEnable()
    {
        // Each activation shows the object for 0.2 seconds, then turns it off.
        Invoke("hide", 0.2f);
    }
    void hide()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
