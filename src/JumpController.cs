using UnityEngine;

public class JumpController : MonoBehaviour
{
    public static bool jumpOccured;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Any player collision clears the static jump flag, which all instances share.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Player"))
            {
                jumpOccured = false;
            }
    }
}
