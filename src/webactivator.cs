using UnityEngine;

public class webactivator : MonoBehaviour
{
    public GameObject orignalweb;

    public GameObject massnuiweb;

    public GameObject usualsound;
    // Start is called before the first frame update
    void Start()
    {
        // All three fields must be assigned in the Inspector; a null one throws here.
        orignalweb.SetActive(false);
        massnuiweb.SetActive(true);
        usualsound.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
