using UnityEngine;

public class wheelRotation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Ten degrees about local X per frame, so spin speed follows frame rate.
        transform.Rotate(new Vector3(10, 0, 0));

    }
}
