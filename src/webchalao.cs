using UnityEngine;
using UnityEngine.UI;

public class webchalao : MonoBehaviour
{
    public GameObject webswing;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Public so UI Button OnClick events can call it; webswing must be assigned.
    /// </summary>
    public void webstart()
    {
        webswing.SetActive(true);
    }
    public void webstop()
    {
        webswing.SetActive(false);
    }
}
