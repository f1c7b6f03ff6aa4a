using UnityEngine;

public class MyAnimationsHandler : MonoBehaviour
{
    public static int webb;
    public Transform spawnPoint;
    public GameObject web;

    /// <summary>
    /// Called by the shoot button: spawns one web at spawnPoint, facing its way, while any is left.
    /// </summary>
    public void WebFireFunction()
    {
        if (webb > 0)
        {
            Instantiate(web, spawnPoint.position, spawnPoint.rotation);
            webb--;
        }
    }
}
